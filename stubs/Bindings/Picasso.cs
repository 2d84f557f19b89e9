// Stand-in for the Square.Picasso binding (not served by NuGet): downloads the image and sets it on
// the view; a failed download leaves the view as it was.
using System;
using System.Net.Http;
using Android.Content;
using Android.Graphics;
using Android.Widget;

namespace Square.Picasso
{
    public class Picasso
    {
        static readonly HttpClient Client = new HttpClient();

        public static Picasso With(Context context) => new Picasso();

        public RequestCreator Load(string path) => new RequestCreator(path);

        public class RequestCreator
        {
            readonly string _path;

            internal RequestCreator(string path) => _path = path;

            public RequestCreator Fit() => this;

            public RequestCreator CenterInside() => this;

            public async void Into(ImageView target)
            {
                try
                {
                    var bytes = await Client.GetByteArrayAsync(_path);
                    var bitmap = BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length);
                    if (bitmap != null) target.SetImageBitmap(bitmap);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
