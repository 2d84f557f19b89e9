// Stand-in for Amazon's in-app purchasing binding (not served by NuGet): only the types that
// MainActivity names. Nothing implements the interface, so nothing here can answer paid.
namespace com.amazon.device.iap.cpt
{
    public interface IAmazonIapV2
    {
        RequestOutput GetUserData();
        RequestOutput Purchase(SkuInput skuInput);
        RequestOutput GetProductData(SkusInput skusInput);
    }

    public abstract class RequestOutput
    {
        public abstract string ToJson();
    }

    public class SkuInput
    {
        public string Sku { get; set; }
    }

    public class SkusInput
    {
        public string Skus { get; private set; }

        public static SkusInput CreateFromJson(string json) => new SkusInput { Skus = json };
    }

    public class GetUserDataResponse { }

    public class PurchaseResponse { }

    public class GetProductDataResponse { }

    public class GetPurchaseUpdatesResponse { }
}
