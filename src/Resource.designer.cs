#pragma warning disable 1591

namespace DordeNor {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
			global::HockeyApp.Resource.Color.hockeyapp_background_header = global::DordeNor.Resource.Color.hockeyapp_background_header;
			global::HockeyApp.Resource.Color.hockeyapp_background_light = global::DordeNor.Resource.Color.hockeyapp_background_light;
			global::HockeyApp.Resource.Color.hockeyapp_background_white = global::DordeNor.Resource.Color.hockeyapp_background_white;
			global::HockeyApp.Resource.Color.hockeyapp_button_background = global::DordeNor.Resource.Color.hockeyapp_button_background;
			global::HockeyApp.Resource.Color.hockeyapp_button_background_pressed = global::DordeNor.Resource.Color.hockeyapp_button_background_pressed;
			global::HockeyApp.Resource.Color.hockeyapp_button_background_selected = global::DordeNor.Resource.Color.hockeyapp_button_background_selected;
			global::HockeyApp.Resource.Color.hockeyapp_text_black = global::DordeNor.Resource.Color.hockeyapp_text_black;
			global::HockeyApp.Resource.Color.hockeyapp_text_light = global::DordeNor.Resource.Color.hockeyapp_text_light;
			global::HockeyApp.Resource.Color.hockeyapp_text_normal = global::DordeNor.Resource.Color.hockeyapp_text_normal;
			global::HockeyApp.Resource.Color.hockeyapp_text_white = global::DordeNor.Resource.Color.hockeyapp_text_white;
			global::HockeyApp.Resource.Drawable.hockeyapp_btn_background = global::DordeNor.Resource.Drawable.hockeyapp_btn_background;
			global::HockeyApp.Resource.Id.button_add_response = global::DordeNor.Resource.Id.button_add_response;
			global::HockeyApp.Resource.Id.button_attachment = global::DordeNor.Resource.Id.button_attachment;
			global::HockeyApp.Resource.Id.button_login = global::DordeNor.Resource.Id.button_login;
			global::HockeyApp.Resource.Id.button_refresh = global::DordeNor.Resource.Id.button_refresh;
			global::HockeyApp.Resource.Id.button_send = global::DordeNor.Resource.Id.button_send;
			global::HockeyApp.Resource.Id.button_update = global::DordeNor.Resource.Id.button_update;
			global::HockeyApp.Resource.Id.input_email = global::DordeNor.Resource.Id.input_email;
			global::HockeyApp.Resource.Id.input_message = global::DordeNor.Resource.Id.input_message;
			global::HockeyApp.Resource.Id.input_name = global::DordeNor.Resource.Id.input_name;
			global::HockeyApp.Resource.Id.input_password = global::DordeNor.Resource.Id.input_password;
			global::HockeyApp.Resource.Id.input_subject = global::DordeNor.Resource.Id.input_subject;
			global::HockeyApp.Resource.Id.label_author = global::DordeNor.Resource.Id.label_author;
			global::HockeyApp.Resource.Id.label_date = global::DordeNor.Resource.Id.label_date;
			global::HockeyApp.Resource.Id.label_last_updated = global::DordeNor.Resource.Id.label_last_updated;
			global::HockeyApp.Resource.Id.label_message = global::DordeNor.Resource.Id.label_message;
			global::HockeyApp.Resource.Id.label_text = global::DordeNor.Resource.Id.label_text;
			global::HockeyApp.Resource.Id.label_title = global::DordeNor.Resource.Id.label_title;
			global::HockeyApp.Resource.Id.label_version = global::DordeNor.Resource.Id.label_version;
			global::HockeyApp.Resource.Id.list_attachments = global::DordeNor.Resource.Id.list_attachments;
			global::HockeyApp.Resource.Id.list_feedback_messages = global::DordeNor.Resource.Id.list_feedback_messages;
			global::HockeyApp.Resource.Id.text_headline = global::DordeNor.Resource.Id.text_headline;
			global::HockeyApp.Resource.Id.view_header = global::DordeNor.Resource.Id.view_header;
			global::HockeyApp.Resource.Id.web_update_details = global::DordeNor.Resource.Id.web_update_details;
			global::HockeyApp.Resource.Id.wrapper_attachments = global::DordeNor.Resource.Id.wrapper_attachments;
			global::HockeyApp.Resource.Id.wrapper_feedback = global::DordeNor.Resource.Id.wrapper_feedback;
			global::HockeyApp.Resource.Id.wrapper_feedback_scroll = global::DordeNor.Resource.Id.wrapper_feedback_scroll;
			global::HockeyApp.Resource.Id.wrapper_messages = global::DordeNor.Resource.Id.wrapper_messages;
			global::HockeyApp.Resource.Id.wrapper_messages_buttons = global::DordeNor.Resource.Id.wrapper_messages_buttons;
			global::HockeyApp.Resource.Layout.hockeyapp_activity_expiry_info = global::DordeNor.Resource.Layout.hockeyapp_activity_expiry_info;
			global::HockeyApp.Resource.Layout.hockeyapp_activity_feedback = global::DordeNor.Resource.Layout.hockeyapp_activity_feedback;
			global::HockeyApp.Resource.Layout.hockeyapp_activity_login = global::DordeNor.Resource.Layout.hockeyapp_activity_login;
			global::HockeyApp.Resource.Layout.hockeyapp_fragment_update = global::DordeNor.Resource.Layout.hockeyapp_fragment_update;
			global::HockeyApp.Resource.Layout.hockeyapp_view_feedback_message = global::DordeNor.Resource.Layout.hockeyapp_view_feedback_message;
			global::HockeyApp.Resource.String.hockeyapp_crash_dialog_app_name_fallback = global::DordeNor.Resource.String.hockeyapp_crash_dialog_app_name_fallback;
			global::HockeyApp.Resource.String.hockeyapp_crash_dialog_message = global::DordeNor.Resource.String.hockeyapp_crash_dialog_message;
			global::HockeyApp.Resource.String.hockeyapp_crash_dialog_negative_button = global::DordeNor.Resource.String.hockeyapp_crash_dialog_negative_button;
			global::HockeyApp.Resource.String.hockeyapp_crash_dialog_neutral_button = global::DordeNor.Resource.String.hockeyapp_crash_dialog_neutral_button;
			global::HockeyApp.Resource.String.hockeyapp_crash_dialog_positive_button = global::DordeNor.Resource.String.hockeyapp_crash_dialog_positive_button;
			global::HockeyApp.Resource.String.hockeyapp_crash_dialog_title = global::DordeNor.Resource.String.hockeyapp_crash_dialog_title;
			global::HockeyApp.Resource.String.hockeyapp_dialog_error_message = global::DordeNor.Resource.String.hockeyapp_dialog_error_message;
			global::HockeyApp.Resource.String.hockeyapp_dialog_error_title = global::DordeNor.Resource.String.hockeyapp_dialog_error_title;
			global::HockeyApp.Resource.String.hockeyapp_dialog_positive_button = global::DordeNor.Resource.String.hockeyapp_dialog_positive_button;
			global::HockeyApp.Resource.String.hockeyapp_download_failed_dialog_message = global::DordeNor.Resource.String.hockeyapp_download_failed_dialog_message;
			global::HockeyApp.Resource.String.hockeyapp_download_failed_dialog_negative_button = global::DordeNor.Resource.String.hockeyapp_download_failed_dialog_negative_button;
			global::HockeyApp.Resource.String.hockeyapp_download_failed_dialog_positive_button = global::DordeNor.Resource.String.hockeyapp_download_failed_dialog_positive_button;
			global::HockeyApp.Resource.String.hockeyapp_download_failed_dialog_title = global::DordeNor.Resource.String.hockeyapp_download_failed_dialog_title;
			global::HockeyApp.Resource.String.hockeyapp_error_install_form_unknown_sources_disabled = global::DordeNor.Resource.String.hockeyapp_error_install_form_unknown_sources_disabled;
			global::HockeyApp.Resource.String.hockeyapp_error_no_external_storage_permission = global::DordeNor.Resource.String.hockeyapp_error_no_external_storage_permission;
			global::HockeyApp.Resource.String.hockeyapp_error_no_network_message = global::DordeNor.Resource.String.hockeyapp_error_no_network_message;
			global::HockeyApp.Resource.String.hockeyapp_expiry_info_text = global::DordeNor.Resource.String.hockeyapp_expiry_info_text;
			global::HockeyApp.Resource.String.hockeyapp_expiry_info_title = global::DordeNor.Resource.String.hockeyapp_expiry_info_title;
			global::HockeyApp.Resource.String.hockeyapp_feedback_attach_file = global::DordeNor.Resource.String.hockeyapp_feedback_attach_file;
			global::HockeyApp.Resource.String.hockeyapp_feedback_attach_picture = global::DordeNor.Resource.String.hockeyapp_feedback_attach_picture;
			global::HockeyApp.Resource.String.hockeyapp_feedback_attachment_added = global::DordeNor.Resource.String.hockeyapp_feedback_attachment_added;
			global::HockeyApp.Resource.String.hockeyapp_feedback_attachment_button_text = global::DordeNor.Resource.String.hockeyapp_feedback_attachment_button_text;
			global::HockeyApp.Resource.String.hockeyapp_feedback_attachment_error = global::DordeNor.Resource.String.hockeyapp_feedback_attachment_error;
			global::HockeyApp.Resource.String.hockeyapp_feedback_attachment_loading = global::DordeNor.Resource.String.hockeyapp_feedback_attachment_loading;
			global::HockeyApp.Resource.String.hockeyapp_feedback_attachment_remove_description = global::DordeNor.Resource.String.hockeyapp_feedback_attachment_remove_description;
			global::HockeyApp.Resource.String.hockeyapp_feedback_attachment_removed = global::DordeNor.Resource.String.hockeyapp_feedback_attachment_removed;
			global::HockeyApp.Resource.String.hockeyapp_feedback_email_hint = global::DordeNor.Resource.String.hockeyapp_feedback_email_hint;
			global::HockeyApp.Resource.String.hockeyapp_feedback_email_hint_required = global::DordeNor.Resource.String.hockeyapp_feedback_email_hint_required;
			global::HockeyApp.Resource.String.hockeyapp_feedback_fetching_feedback_text = global::DordeNor.Resource.String.hockeyapp_feedback_fetching_feedback_text;
			global::HockeyApp.Resource.String.hockeyapp_feedback_last_updated_text = global::DordeNor.Resource.String.hockeyapp_feedback_last_updated_text;
			global::HockeyApp.Resource.String.hockeyapp_feedback_max_attachments_allowed = global::DordeNor.Resource.String.hockeyapp_feedback_max_attachments_allowed;
			global::HockeyApp.Resource.String.hockeyapp_feedback_message_hint = global::DordeNor.Resource.String.hockeyapp_feedback_message_hint;
			global::HockeyApp.Resource.String.hockeyapp_feedback_message_hint_required = global::DordeNor.Resource.String.hockeyapp_feedback_message_hint_required;
			global::HockeyApp.Resource.String.hockeyapp_feedback_name_hint = global::DordeNor.Resource.String.hockeyapp_feedback_name_hint;
			global::HockeyApp.Resource.String.hockeyapp_feedback_name_hint_required = global::DordeNor.Resource.String.hockeyapp_feedback_name_hint_required;
			global::HockeyApp.Resource.String.hockeyapp_feedback_new_answer_notification_message = global::DordeNor.Resource.String.hockeyapp_feedback_new_answer_notification_message;
			global::HockeyApp.Resource.String.hockeyapp_feedback_notification_channel = global::DordeNor.Resource.String.hockeyapp_feedback_notification_channel;
			global::HockeyApp.Resource.String.hockeyapp_feedback_notification_title = global::DordeNor.Resource.String.hockeyapp_feedback_notification_title;
			global::HockeyApp.Resource.String.hockeyapp_feedback_refresh_button_text = global::DordeNor.Resource.String.hockeyapp_feedback_refresh_button_text;
			global::HockeyApp.Resource.String.hockeyapp_feedback_response_button_text = global::DordeNor.Resource.String.hockeyapp_feedback_response_button_text;
			global::HockeyApp.Resource.String.hockeyapp_feedback_screenshot_fail = global::DordeNor.Resource.String.hockeyapp_feedback_screenshot_fail;
			global::HockeyApp.Resource.String.hockeyapp_feedback_screenshot_notification_message = global::DordeNor.Resource.String.hockeyapp_feedback_screenshot_notification_message;
			global::HockeyApp.Resource.String.hockeyapp_feedback_select_file = global::DordeNor.Resource.String.hockeyapp_feedback_select_file;
			global::HockeyApp.Resource.String.hockeyapp_feedback_select_picture = global::DordeNor.Resource.String.hockeyapp_feedback_select_picture;
			global::HockeyApp.Resource.String.hockeyapp_feedback_send_button_text = global::DordeNor.Resource.String.hockeyapp_feedback_send_button_text;
			global::HockeyApp.Resource.String.hockeyapp_feedback_send_generic_error = global::DordeNor.Resource.String.hockeyapp_feedback_send_generic_error;
			global::HockeyApp.Resource.String.hockeyapp_feedback_send_network_error = global::DordeNor.Resource.String.hockeyapp_feedback_send_network_error;
			global::HockeyApp.Resource.String.hockeyapp_feedback_sending_feedback_text = global::DordeNor.Resource.String.hockeyapp_feedback_sending_feedback_text;
			global::HockeyApp.Resource.String.hockeyapp_feedback_sent_toast = global::DordeNor.Resource.String.hockeyapp_feedback_sent_toast;
			global::HockeyApp.Resource.String.hockeyapp_feedback_subject_hint = global::DordeNor.Resource.String.hockeyapp_feedback_subject_hint;
			global::HockeyApp.Resource.String.hockeyapp_feedback_subject_hint_required = global::DordeNor.Resource.String.hockeyapp_feedback_subject_hint_required;
			global::HockeyApp.Resource.String.hockeyapp_feedback_title = global::DordeNor.Resource.String.hockeyapp_feedback_title;
			global::HockeyApp.Resource.String.hockeyapp_feedback_validate_email_empty = global::DordeNor.Resource.String.hockeyapp_feedback_validate_email_empty;
			global::HockeyApp.Resource.String.hockeyapp_feedback_validate_email_error = global::DordeNor.Resource.String.hockeyapp_feedback_validate_email_error;
			global::HockeyApp.Resource.String.hockeyapp_feedback_validate_name_error = global::DordeNor.Resource.String.hockeyapp_feedback_validate_name_error;
			global::HockeyApp.Resource.String.hockeyapp_feedback_validate_subject_error = global::DordeNor.Resource.String.hockeyapp_feedback_validate_subject_error;
			global::HockeyApp.Resource.String.hockeyapp_feedback_validate_text_error = global::DordeNor.Resource.String.hockeyapp_feedback_validate_text_error;
			global::HockeyApp.Resource.String.hockeyapp_login_email_hint_required = global::DordeNor.Resource.String.hockeyapp_login_email_hint_required;
			global::HockeyApp.Resource.String.hockeyapp_login_headline_text = global::DordeNor.Resource.String.hockeyapp_login_headline_text;
			global::HockeyApp.Resource.String.hockeyapp_login_headline_text_email_only = global::DordeNor.Resource.String.hockeyapp_login_headline_text_email_only;
			global::HockeyApp.Resource.String.hockeyapp_login_login_button_text = global::DordeNor.Resource.String.hockeyapp_login_login_button_text;
			global::HockeyApp.Resource.String.hockeyapp_login_missing_credentials_toast = global::DordeNor.Resource.String.hockeyapp_login_missing_credentials_toast;
			global::HockeyApp.Resource.String.hockeyapp_login_password_hint_required = global::DordeNor.Resource.String.hockeyapp_login_password_hint_required;
			global::HockeyApp.Resource.String.hockeyapp_paint_dialog_message = global::DordeNor.Resource.String.hockeyapp_paint_dialog_message;
			global::HockeyApp.Resource.String.hockeyapp_paint_dialog_negative_button = global::DordeNor.Resource.String.hockeyapp_paint_dialog_negative_button;
			global::HockeyApp.Resource.String.hockeyapp_paint_dialog_neutral_button = global::DordeNor.Resource.String.hockeyapp_paint_dialog_neutral_button;
			global::HockeyApp.Resource.String.hockeyapp_paint_dialog_positive_button = global::DordeNor.Resource.String.hockeyapp_paint_dialog_positive_button;
			global::HockeyApp.Resource.String.hockeyapp_paint_indicator_toast = global::DordeNor.Resource.String.hockeyapp_paint_indicator_toast;
			global::HockeyApp.Resource.String.hockeyapp_paint_menu_clear = global::DordeNor.Resource.String.hockeyapp_paint_menu_clear;
			global::HockeyApp.Resource.String.hockeyapp_paint_menu_save = global::DordeNor.Resource.String.hockeyapp_paint_menu_save;
			global::HockeyApp.Resource.String.hockeyapp_paint_menu_undo = global::DordeNor.Resource.String.hockeyapp_paint_menu_undo;
			global::HockeyApp.Resource.String.hockeyapp_update_already_installed = global::DordeNor.Resource.String.hockeyapp_update_already_installed;
			global::HockeyApp.Resource.String.hockeyapp_update_button = global::DordeNor.Resource.String.hockeyapp_update_button;
			global::HockeyApp.Resource.String.hockeyapp_update_dialog_message = global::DordeNor.Resource.String.hockeyapp_update_dialog_message;
			global::HockeyApp.Resource.String.hockeyapp_update_dialog_negative_button = global::DordeNor.Resource.String.hockeyapp_update_dialog_negative_button;
			global::HockeyApp.Resource.String.hockeyapp_update_dialog_positive_button = global::DordeNor.Resource.String.hockeyapp_update_dialog_positive_button;
			global::HockeyApp.Resource.String.hockeyapp_update_dialog_title = global::DordeNor.Resource.String.hockeyapp_update_dialog_title;
			global::HockeyApp.Resource.String.hockeyapp_update_loading = global::DordeNor.Resource.String.hockeyapp_update_loading;
			global::HockeyApp.Resource.String.hockeyapp_update_mandatory_toast = global::DordeNor.Resource.String.hockeyapp_update_mandatory_toast;
			global::HockeyApp.Resource.String.hockeyapp_update_newest_version = global::DordeNor.Resource.String.hockeyapp_update_newest_version;
			global::HockeyApp.Resource.String.hockeyapp_update_no_info = global::DordeNor.Resource.String.hockeyapp_update_no_info;
			global::HockeyApp.Resource.String.hockeyapp_update_restore = global::DordeNor.Resource.String.hockeyapp_update_restore;
			global::HockeyApp.Resource.String.hockeyapp_update_title = global::DordeNor.Resource.String.hockeyapp_update_title;
			global::HockeyApp.Resource.String.hockeyapp_update_unknown_size = global::DordeNor.Resource.String.hockeyapp_update_unknown_size;
			global::HockeyApp.Resource.String.hockeyapp_update_version = global::DordeNor.Resource.String.hockeyapp_update_version;
			global::HockeyApp.Resource.String.hockeyapp_update_version_details_label = global::DordeNor.Resource.String.hockeyapp_update_version_details_label;
			global::HockeyApp.Resource.String.library_name = global::DordeNor.Resource.String.library_name;
			global::HockeyApp.Resource.Style.HockeyApp_ButtonStyle = global::DordeNor.Resource.Style.HockeyApp_ButtonStyle;
			global::HockeyApp.Resource.Style.HockeyApp_EditTextStyle = global::DordeNor.Resource.Style.HockeyApp_EditTextStyle;
			global::HockeyApp.Resource.Style.HockeyApp_SingleLineInputStyle = global::DordeNor.Resource.Style.HockeyApp_SingleLineInputStyle;
		}
		
		public class Attribute {
			
			// aapt resource value: 0x7f010000
			public const int cardBackgroundColor = 2130771968;
			
			// aapt resource value: 0x7f010001
			public const int cardCornerRadius = 2130771969;
			
			// aapt resource value: 0x7f010002
			public const int cardElevation = 2130771970;
			
			// aapt resource value: 0x7f010003
			public const int cardMaxElevation = 2130771971;
			
			// aapt resource value: 0x7f010005
			public const int cardPreventCornerOverlap = 2130771973;
			
			// aapt resource value: 0x7f010004
			public const int cardUseCompatPadding = 2130771972;
			
			// aapt resource value: 0x7f010006
			public const int contentPadding = 2130771974;
			
			// aapt resource value: 0x7f01000a
			public const int contentPaddingBottom = 2130771978;
			
			// aapt resource value: 0x7f010007
			public const int contentPaddingLeft = 2130771975;
			
			// aapt resource value: 0x7f010008
			public const int contentPaddingRight = 2130771976;
			
			// aapt resource value: 0x7f010009
			public const int contentPaddingTop = 2130771977;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Color {
			
			// aapt resource value: 0x7f06000e
			public const int accent_color = 2131099662;
			
			// aapt resource value: 0x7f060000
			public const int cardview_dark_background = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int cardview_light_background = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int cardview_shadow_end_color = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int cardview_shadow_start_color = 2131099651;
			
			// aapt resource value: 0x7f060004
			public const int hockeyapp_background_header = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int hockeyapp_background_light = 2131099653;
			
			// aapt resource value: 0x7f060006
			public const int hockeyapp_background_white = 2131099654;
			
			// aapt resource value: 0x7f060007
			public const int hockeyapp_button_background = 2131099655;
			
			// aapt resource value: 0x7f060008
			public const int hockeyapp_button_background_pressed = 2131099656;
			
			// aapt resource value: 0x7f060009
			public const int hockeyapp_button_background_selected = 2131099657;
			
			// aapt resource value: 0x7f06000a
			public const int hockeyapp_text_black = 2131099658;
			
			// aapt resource value: 0x7f06000b
			public const int hockeyapp_text_light = 2131099659;
			
			// aapt resource value: 0x7f06000c
			public const int hockeyapp_text_normal = 2131099660;
			
			// aapt resource value: 0x7f06000d
			public const int hockeyapp_text_white = 2131099661;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public class Dimension {
			
			// aapt resource value: 0x7f070000
			public const int cardview_compat_inset_shadow = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int cardview_default_elevation = 2131165185;
			
			// aapt resource value: 0x7f070002
			public const int cardview_default_radius = 2131165186;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int download = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int dordenorbanner = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int hockeyapp_btn_background = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int ic_autorenew_white_24dp = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int ic_delete_forever_white_24dp = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int ic_error_white_24dp = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int ic_file_download_white_24dp = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int ic_info_outline_black_24dp = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int ic_info_outline_theme_24dp = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int ic_info_outline_white_24dp = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int ic_photo_black_24dp = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int ic_play_circle_filled_white_24dp = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int play = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int download_button = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int broken_download = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int open_folder = 2130837519;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			// aapt resource value: 0x7f0a0025
			public const int Btn10Dollar = 2131361829;
			
			// aapt resource value: 0x7f0a0024
			public const int Btn2Dollar = 2131361828;
			
			// aapt resource value: 0x7f0a0026
			public const int Btn50Dollar = 2131361830;
			
			// aapt resource value: 0x7f0a0020
			public const int front_button = 2131361824;
			
			// aapt resource value: 0x7f0a0023
			public const int BtnShowSupport = 2131361827;
			
			// aapt resource value: 0x7f0a002e
			public const int tasksListView = 2131361838;
			
			// aapt resource value: 0x7f0a0021
			public const int code_edittext = 2131361825;
			
			// aapt resource value: 0x7f0a0029
			public const int ivGameImage = 2131361833;
			
			// aapt resource value: 0x7f0a0028
			public const int TopLayout = 2131361832;
			
			// aapt resource value: 0x7f0a002c
			public const int txtDescription = 2131361836;
			
			// aapt resource value: 0x7f0a001f
			public const int front_text = 2131361823;
			
			// aapt resource value: 0x7f0a001d
			public const int textView2 = 2131361821;
			
			// aapt resource value: 0x7f0a001c
			public const int textView1 = 2131361820;
			
			// aapt resource value: 0x7f0a002a
			public const int txtTitle = 2131361834;
			
			// aapt resource value: 0x7f0a0022
			public const int continue_button = 2131361826;
			
			// aapt resource value: 0x7f0a002d
			public const int progressbar = 2131361837;
			
			// aapt resource value: 0x7f0a002b
			public const int actionButton = 2131361835;
			
			// aapt resource value: 0x7f0a000d
			public const int button_add_response = 2131361805;
			
			// aapt resource value: 0x7f0a0008
			public const int button_attachment = 2131361800;
			
			// aapt resource value: 0x7f0a0012
			public const int button_login = 2131361810;
			
			// aapt resource value: 0x7f0a000e
			public const int button_refresh = 2131361806;
			
			// aapt resource value: 0x7f0a0009
			public const int button_send = 2131361801;
			
			// aapt resource value: 0x7f0a0016
			public const int button_update = 2131361814;
			
			// aapt resource value: 0x7f0a0027
			public const int cv = 2131361831;
			
			// aapt resource value: 0x7f0a0004
			public const int input_email = 2131361796;
			
			// aapt resource value: 0x7f0a0006
			public const int input_message = 2131361798;
			
			// aapt resource value: 0x7f0a0003
			public const int input_name = 2131361795;
			
			// aapt resource value: 0x7f0a0011
			public const int input_password = 2131361809;
			
			// aapt resource value: 0x7f0a0005
			public const int input_subject = 2131361797;
			
			// aapt resource value: 0x7f0a0018
			public const int label_author = 2131361816;
			
			// aapt resource value: 0x7f0a0019
			public const int label_date = 2131361817;
			
			// aapt resource value: 0x7f0a000b
			public const int label_last_updated = 2131361803;
			
			// aapt resource value: 0x7f0a0000
			public const int label_message = 2131361792;
			
			// aapt resource value: 0x7f0a001a
			public const int label_text = 2131361818;
			
			// aapt resource value: 0x7f0a0014
			public const int label_title = 2131361812;
			
			// aapt resource value: 0x7f0a0015
			public const int label_version = 2131361813;
			
			// aapt resource value: 0x7f0a001b
			public const int list_attachments = 2131361819;
			
			// aapt resource value: 0x7f0a001e
			public const int toolbar = 2131361822;
			
			// aapt resource value: 0x7f0a000f
			public const int list_feedback_messages = 2131361807;
			
			// aapt resource value: 0x7f0a0030
			public const int delete_action = 2131361840;
			
			// aapt resource value: 0x7f0a002f
			public const int menu_info = 2131361839;
			
			// aapt resource value: 0x7f0a0010
			public const int text_headline = 2131361808;
			
			// aapt resource value: 0x7f0a0013
			public const int view_header = 2131361811;
			
			// aapt resource value: 0x7f0a0017
			public const int web_update_details = 2131361815;
			
			// aapt resource value: 0x7f0a0007
			public const int wrapper_attachments = 2131361799;
			
			// aapt resource value: 0x7f0a0002
			public const int wrapper_feedback = 2131361794;
			
			// aapt resource value: 0x7f0a0001
			public const int wrapper_feedback_scroll = 2131361793;
			
			// aapt resource value: 0x7f0a000a
			public const int wrapper_messages = 2131361802;
			
			// aapt resource value: 0x7f0a000c
			public const int wrapper_messages_buttons = 2131361804;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f040000
			public const int hockeyapp_activity_expiry_info = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int hockeyapp_activity_feedback = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int hockeyapp_activity_login = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int hockeyapp_fragment_update = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int hockeyapp_view_feedback_message = 2130968580;
			
			// aapt resource value: 0x7f040005
			public const int listview_tasks_header = 2130968581;
			
			// aapt resource value: 0x7f040006
			public const int Main = 2130968582;
			
			// aapt resource value: 0x7f040007
			public const int MainAmazon = 2130968583;
			
			// aapt resource value: 0x7f040008
			public const int Maintoolbar = 2130968584;
			
			// aapt resource value: 0x7f040009
			public const int GameInfoTask = 2130968585;
			
			// aapt resource value: 0x7f04000a
			public const int tasks = 2130968586;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class Menu {
			
			// aapt resource value: 0x7f090000
			public const int main_menu = 2131296256;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public class Mipmap {
			
			// aapt resource value: 0x7f030000
			public const int dordenor_logo = 2130903040;
			
			static Mipmap() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f080057
			public const int app_name = 2131230807;
			
			// aapt resource value: 0x7f080001
			public const int hockeyapp_crash_dialog_app_name_fallback = 2131230721;
			
			// aapt resource value: 0x7f080002
			public const int hockeyapp_crash_dialog_message = 2131230722;
			
			// aapt resource value: 0x7f080003
			public const int hockeyapp_crash_dialog_negative_button = 2131230723;
			
			// aapt resource value: 0x7f080004
			public const int hockeyapp_crash_dialog_neutral_button = 2131230724;
			
			// aapt resource value: 0x7f080005
			public const int hockeyapp_crash_dialog_positive_button = 2131230725;
			
			// aapt resource value: 0x7f080006
			public const int hockeyapp_crash_dialog_title = 2131230726;
			
			// aapt resource value: 0x7f080007
			public const int hockeyapp_dialog_error_message = 2131230727;
			
			// aapt resource value: 0x7f080008
			public const int hockeyapp_dialog_error_title = 2131230728;
			
			// aapt resource value: 0x7f080009
			public const int hockeyapp_dialog_positive_button = 2131230729;
			
			// aapt resource value: 0x7f08000a
			public const int hockeyapp_download_failed_dialog_message = 2131230730;
			
			// aapt resource value: 0x7f08000b
			public const int hockeyapp_download_failed_dialog_negative_button = 2131230731;
			
			// aapt resource value: 0x7f08000c
			public const int hockeyapp_download_failed_dialog_positive_button = 2131230732;
			
			// aapt resource value: 0x7f08000d
			public const int hockeyapp_download_failed_dialog_title = 2131230733;
			
			// aapt resource value: 0x7f08000e
			public const int hockeyapp_error_install_form_unknown_sources_disabled = 2131230734;
			
			// aapt resource value: 0x7f08000f
			public const int hockeyapp_error_no_external_storage_permission = 2131230735;
			
			// aapt resource value: 0x7f080010
			public const int hockeyapp_error_no_network_message = 2131230736;
			
			// aapt resource value: 0x7f080011
			public const int hockeyapp_expiry_info_text = 2131230737;
			
			// aapt resource value: 0x7f080012
			public const int hockeyapp_expiry_info_title = 2131230738;
			
			// aapt resource value: 0x7f080013
			public const int hockeyapp_feedback_attach_file = 2131230739;
			
			// aapt resource value: 0x7f080014
			public const int hockeyapp_feedback_attach_picture = 2131230740;
			
			// aapt resource value: 0x7f080015
			public const int hockeyapp_feedback_attachment_added = 2131230741;
			
			// aapt resource value: 0x7f080016
			public const int hockeyapp_feedback_attachment_button_text = 2131230742;
			
			// aapt resource value: 0x7f080017
			public const int hockeyapp_feedback_attachment_error = 2131230743;
			
			// aapt resource value: 0x7f080018
			public const int hockeyapp_feedback_attachment_loading = 2131230744;
			
			// aapt resource value: 0x7f080019
			public const int hockeyapp_feedback_attachment_remove_description = 2131230745;
			
			// aapt resource value: 0x7f08001a
			public const int hockeyapp_feedback_attachment_removed = 2131230746;
			
			// aapt resource value: 0x7f08001b
			public const int hockeyapp_feedback_email_hint = 2131230747;
			
			// aapt resource value: 0x7f08001c
			public const int hockeyapp_feedback_email_hint_required = 2131230748;
			
			// aapt resource value: 0x7f08001d
			public const int hockeyapp_feedback_fetching_feedback_text = 2131230749;
			
			// aapt resource value: 0x7f08001e
			public const int hockeyapp_feedback_last_updated_text = 2131230750;
			
			// aapt resource value: 0x7f08001f
			public const int hockeyapp_feedback_max_attachments_allowed = 2131230751;
			
			// aapt resource value: 0x7f080020
			public const int hockeyapp_feedback_message_hint = 2131230752;
			
			// aapt resource value: 0x7f080021
			public const int hockeyapp_feedback_message_hint_required = 2131230753;
			
			// aapt resource value: 0x7f080022
			public const int hockeyapp_feedback_name_hint = 2131230754;
			
			// aapt resource value: 0x7f080023
			public const int hockeyapp_feedback_name_hint_required = 2131230755;
			
			// aapt resource value: 0x7f080024
			public const int hockeyapp_feedback_new_answer_notification_message = 2131230756;
			
			// aapt resource value: 0x7f080055
			public const int hockeyapp_feedback_notification_channel = 2131230805;
			
			// aapt resource value: 0x7f080025
			public const int hockeyapp_feedback_notification_title = 2131230757;
			
			// aapt resource value: 0x7f080026
			public const int hockeyapp_feedback_refresh_button_text = 2131230758;
			
			// aapt resource value: 0x7f080027
			public const int hockeyapp_feedback_response_button_text = 2131230759;
			
			// aapt resource value: 0x7f080028
			public const int hockeyapp_feedback_screenshot_fail = 2131230760;
			
			// aapt resource value: 0x7f080029
			public const int hockeyapp_feedback_screenshot_notification_message = 2131230761;
			
			// aapt resource value: 0x7f08002a
			public const int hockeyapp_feedback_select_file = 2131230762;
			
			// aapt resource value: 0x7f08002b
			public const int hockeyapp_feedback_select_picture = 2131230763;
			
			// aapt resource value: 0x7f08002c
			public const int hockeyapp_feedback_send_button_text = 2131230764;
			
			// aapt resource value: 0x7f08002d
			public const int hockeyapp_feedback_send_generic_error = 2131230765;
			
			// aapt resource value: 0x7f08002e
			public const int hockeyapp_feedback_send_network_error = 2131230766;
			
			// aapt resource value: 0x7f08002f
			public const int hockeyapp_feedback_sending_feedback_text = 2131230767;
			
			// aapt resource value: 0x7f080030
			public const int hockeyapp_feedback_sent_toast = 2131230768;
			
			// aapt resource value: 0x7f080031
			public const int hockeyapp_feedback_subject_hint = 2131230769;
			
			// aapt resource value: 0x7f080032
			public const int hockeyapp_feedback_subject_hint_required = 2131230770;
			
			// aapt resource value: 0x7f080033
			public const int hockeyapp_feedback_title = 2131230771;
			
			// aapt resource value: 0x7f080034
			public const int hockeyapp_feedback_validate_email_empty = 2131230772;
			
			// aapt resource value: 0x7f080035
			public const int hockeyapp_feedback_validate_email_error = 2131230773;
			
			// aapt resource value: 0x7f080036
			public const int hockeyapp_feedback_validate_name_error = 2131230774;
			
			// aapt resource value: 0x7f080037
			public const int hockeyapp_feedback_validate_subject_error = 2131230775;
			
			// aapt resource value: 0x7f080038
			public const int hockeyapp_feedback_validate_text_error = 2131230776;
			
			// aapt resource value: 0x7f080039
			public const int hockeyapp_login_email_hint_required = 2131230777;
			
			// aapt resource value: 0x7f08003a
			public const int hockeyapp_login_headline_text = 2131230778;
			
			// aapt resource value: 0x7f08003b
			public const int hockeyapp_login_headline_text_email_only = 2131230779;
			
			// aapt resource value: 0x7f08003c
			public const int hockeyapp_login_login_button_text = 2131230780;
			
			// aapt resource value: 0x7f08003d
			public const int hockeyapp_login_missing_credentials_toast = 2131230781;
			
			// aapt resource value: 0x7f08003e
			public const int hockeyapp_login_password_hint_required = 2131230782;
			
			// aapt resource value: 0x7f08003f
			public const int hockeyapp_paint_dialog_message = 2131230783;
			
			// aapt resource value: 0x7f080040
			public const int hockeyapp_paint_dialog_negative_button = 2131230784;
			
			// aapt resource value: 0x7f080041
			public const int hockeyapp_paint_dialog_neutral_button = 2131230785;
			
			// aapt resource value: 0x7f080042
			public const int hockeyapp_paint_dialog_positive_button = 2131230786;
			
			// aapt resource value: 0x7f080043
			public const int hockeyapp_paint_indicator_toast = 2131230787;
			
			// aapt resource value: 0x7f080044
			public const int hockeyapp_paint_menu_clear = 2131230788;
			
			// aapt resource value: 0x7f080045
			public const int hockeyapp_paint_menu_save = 2131230789;
			
			// aapt resource value: 0x7f080046
			public const int hockeyapp_paint_menu_undo = 2131230790;
			
			// aapt resource value: 0x7f080047
			public const int hockeyapp_update_already_installed = 2131230791;
			
			// aapt resource value: 0x7f080048
			public const int hockeyapp_update_button = 2131230792;
			
			// aapt resource value: 0x7f080049
			public const int hockeyapp_update_dialog_message = 2131230793;
			
			// aapt resource value: 0x7f08004a
			public const int hockeyapp_update_dialog_negative_button = 2131230794;
			
			// aapt resource value: 0x7f08004b
			public const int hockeyapp_update_dialog_positive_button = 2131230795;
			
			// aapt resource value: 0x7f08004c
			public const int hockeyapp_update_dialog_title = 2131230796;
			
			// aapt resource value: 0x7f08004d
			public const int hockeyapp_update_loading = 2131230797;
			
			// aapt resource value: 0x7f08004e
			public const int hockeyapp_update_mandatory_toast = 2131230798;
			
			// aapt resource value: 0x7f08004f
			public const int hockeyapp_update_newest_version = 2131230799;
			
			// aapt resource value: 0x7f080050
			public const int hockeyapp_update_no_info = 2131230800;
			
			// aapt resource value: 0x7f080051
			public const int hockeyapp_update_restore = 2131230801;
			
			// aapt resource value: 0x7f080052
			public const int hockeyapp_update_title = 2131230802;
			
			// aapt resource value: 0x7f080053
			public const int hockeyapp_update_unknown_size = 2131230803;
			
			// aapt resource value: 0x7f080054
			public const int hockeyapp_update_version = 2131230804;
			
			// aapt resource value: 0x7f080056
			public const int hockeyapp_update_version_details_label = 2131230806;
			
			// aapt resource value: 0x7f080000
			public const int library_name = 2131230720;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public class Style {
			
			// aapt resource value: 0x7f050008
			public const int AlertDialogTheme = 2131034120;
			
			// aapt resource value: 0x7f050001
			public const int Base_CardView = 2131034113;
			
			// aapt resource value: 0x7f050000
			public const int CardView = 2131034112;
			
			// aapt resource value: 0x7f050002
			public const int CardView_Dark = 2131034114;
			
			// aapt resource value: 0x7f050003
			public const int CardView_Light = 2131034115;
			
			// aapt resource value: 0x7f050004
			public const int HockeyApp_ButtonStyle = 2131034116;
			
			// aapt resource value: 0x7f050005
			public const int HockeyApp_EditTextStyle = 2131034117;
			
			// aapt resource value: 0x7f050006
			public const int HockeyApp_SingleLineInputStyle = 2131034118;
			
			// aapt resource value: 0x7f050007
			public const int MyTheme = 2131034119;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public class Styleable {
			
			// aapt resource value: { 0x0101013f,0x01010140,0x7f010000,0x7f010001,0x7f010002,0x7f010003,0x7f010004,0x7f010005,0x7f010006,0x7f010007,0x7f010008,0x7f010009,0x7f01000a }
			public static int[] CardView = new int[] {
				16843071,
				16843072,
				2130771968,
				2130771969,
				2130771970,
				2130771971,
				2130771972,
				2130771973,
				2130771974,
				2130771975,
				2130771976,
				2130771977,
				2130771978};
			
			// aapt resource value: 1
			public const int CardView_android_minHeight = 1;
			
			// aapt resource value: 0
			public const int CardView_android_minWidth = 0;
			
			// aapt resource value: 2
			public const int CardView_cardBackgroundColor = 2;
			
			// aapt resource value: 3
			public const int CardView_cardCornerRadius = 3;
			
			// aapt resource value: 4
			public const int CardView_cardElevation = 4;
			
			// aapt resource value: 5
			public const int CardView_cardMaxElevation = 5;
			
			// aapt resource value: 7
			public const int CardView_cardPreventCornerOverlap = 7;
			
			// aapt resource value: 6
			public const int CardView_cardUseCompatPadding = 6;
			
			// aapt resource value: 8
			public const int CardView_contentPadding = 8;
			
			// aapt resource value: 12
			public const int CardView_contentPaddingBottom = 12;
			
			// aapt resource value: 9
			public const int CardView_contentPaddingLeft = 9;
			
			// aapt resource value: 10
			public const int CardView_contentPaddingRight = 10;
			
			// aapt resource value: 11
			public const int CardView_contentPaddingTop = 11;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
