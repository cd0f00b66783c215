#pragma warning disable 1591

namespace WirelessOneDroid
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		public partial class Layout
		{
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
			
			public const int abc_action_bar_title_item = 2130903040;
			
			public const int abc_action_bar_up_container = 2130903041;
			
			public const int abc_action_bar_view_list_nav_layout = 2130903042;
			
			public const int abc_action_menu_item_layout = 2130903043;
			
			public const int abc_action_menu_layout = 2130903044;
			
			public const int abc_action_mode_bar = 2130903045;
			
			public const int abc_action_mode_close_item_material = 2130903046;
			
			public const int abc_activity_chooser_view = 2130903047;
			
			public const int abc_activity_chooser_view_list_item = 2130903048;
			
			public const int abc_alert_dialog_button_bar_material = 2130903049;
			
			public const int abc_alert_dialog_material = 2130903050;
			
			public const int abc_alert_dialog_title_material = 2130903051;
			
			public const int abc_dialog_title_material = 2130903052;
			
			public const int abc_expanded_menu_layout = 2130903053;
			
			public const int abc_list_menu_item_checkbox = 2130903054;
			
			public const int abc_list_menu_item_icon = 2130903055;
			
			public const int abc_list_menu_item_layout = 2130903056;
			
			public const int abc_list_menu_item_radio = 2130903057;
			
			public const int abc_popup_menu_header_item_layout = 2130903058;
			
			public const int abc_popup_menu_item_layout = 2130903059;
			
			public const int abc_screen_content_include = 2130903060;
			
			public const int abc_screen_simple = 2130903061;
			
			public const int abc_screen_simple_overlay_action_mode = 2130903062;
			
			public const int abc_screen_toolbar = 2130903063;
			
			public const int abc_search_dropdown_item_icons_2line = 2130903064;
			
			public const int abc_search_view = 2130903065;
			
			public const int abc_select_dialog_material = 2130903066;
			
			public const int AboutLayout = 2130903067;
			
			public const int content_main = 2130903068;
			
			public const int design_bottom_navigation_item = 2130903069;
			
			public const int design_bottom_sheet_dialog = 2130903070;
			
			public const int design_layout_snackbar = 2130903071;
			
			public const int design_layout_snackbar_include = 2130903072;
			
			public const int design_layout_tab_icon = 2130903073;
			
			public const int design_layout_tab_text = 2130903074;
			
			public const int design_menu_item_action_area = 2130903075;
			
			public const int design_navigation_item = 2130903076;
			
			public const int design_navigation_item_header = 2130903077;
			
			public const int design_navigation_item_separator = 2130903078;
			
			public const int design_navigation_item_subheader = 2130903079;
			
			public const int design_navigation_menu = 2130903080;
			
			public const int design_navigation_menu_item = 2130903081;
			
			public const int design_text_input_password_icon = 2130903082;
			
			public const int device_list = 2130903083;
			
			public const int device_list_dialog = 2130903084;
			
			public const int device_list_item = 2130903085;
			
			public const int DeviceItem = 2130903086;
			
			public const int DeviceList = 2130903087;
			
			public const int firmware_update = 2130903088;
			
			public const int FirmwareUpdateLayout = 2130903089;
			
			public const int MainActivityLayout = 2130903090;
			
			public const int notification_action = 2130903091;
			
			public const int notification_action_tombstone = 2130903092;
			
			public const int notification_media_action = 2130903093;
			
			public const int notification_media_cancel_action = 2130903094;
			
			public const int notification_template_big_media = 2130903095;
			
			public const int notification_template_big_media_custom = 2130903096;
			
			public const int notification_template_big_media_narrow = 2130903097;
			
			public const int notification_template_big_media_narrow_custom = 2130903098;
			
			public const int notification_template_custom_big = 2130903099;
			
			public const int notification_template_icon_group = 2130903100;
			
			public const int notification_template_lines_media = 2130903101;
			
			public const int notification_template_media = 2130903102;
			
			public const int notification_template_media_custom = 2130903103;
			
			public const int notification_template_part_chronometer = 2130903104;
			
			public const int notification_template_part_time = 2130903105;
			
			public const int NumberPickerWithUnits = 2130903106;
			
			public const int preference = 2130903107;
			
			public const int preference_category = 2130903108;
			
			public const int preference_dialog_edittext = 2130903109;
			
			public const int preference_dropdown = 2130903110;
			
			public const int preference_information = 2130903111;
			
			public const int preference_list_fragment = 2130903112;
			
			public const int preference_recyclerview = 2130903113;
			
			public const int preference_widget_checkbox = 2130903114;
			
			public const int preference_widget_seekbar = 2130903115;
			
			public const int preference_widget_switch_compat = 2130903116;
			
			public const int PreferenceControlLayout = 2130903117;
			
			public const int PresetDialogLayout = 2130903118;
			
			public const int PresetLayout = 2130903119;
			
			public const int PressureControlLayout = 2130903120;
			
			public const int select_dialog_item_material = 2130903121;
			
			public const int select_dialog_multichoice_material = 2130903122;
			
			public const int select_dialog_singlechoice_material = 2130903123;
			
			public const int SettingsControlLayout = 2130903124;
			
			public const int support_simple_spinner_dropdown_item = 2130903125;
			
			public const int TroubleshootListItemLayout = 2130903126;
			
			public const int TroubleshootListLayout = 2130903127;
		}
		
		public partial class Menu
		{
			
			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu()
			{
			}
			
			public const int activity_main_drawer = 2131558400;
		}
		
		public partial class String
		{
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
			
			public const int PackageFileName = 2131296313;
			
			public const int abc_action_bar_home_description = 2131296258;
			
			public const int abc_action_bar_home_description_format = 2131296259;
			
			public const int abc_action_bar_home_subtitle_description_format = 2131296260;
			
			public const int abc_action_bar_up_description = 2131296261;
			
			public const int abc_action_menu_overflow_description = 2131296262;
			
			public const int abc_action_mode_done = 2131296263;
			
			public const int abc_activity_chooser_view_see_all = 2131296264;
			
			public const int abc_activitychooserview_choose_application = 2131296265;
			
			public const int abc_capital_off = 2131296266;
			
			public const int abc_capital_on = 2131296267;
			
			public const int abc_font_family_body_1_material = 2131296279;
			
			public const int abc_font_family_body_2_material = 2131296280;
			
			public const int abc_font_family_button_material = 2131296281;
			
			public const int abc_font_family_caption_material = 2131296282;
			
			public const int abc_font_family_display_1_material = 2131296283;
			
			public const int abc_font_family_display_2_material = 2131296284;
			
			public const int abc_font_family_display_3_material = 2131296285;
			
			public const int abc_font_family_display_4_material = 2131296286;
			
			public const int abc_font_family_headline_material = 2131296287;
			
			public const int abc_font_family_menu_material = 2131296288;
			
			public const int abc_font_family_subhead_material = 2131296289;
			
			public const int abc_font_family_title_material = 2131296290;
			
			public const int abc_search_hint = 2131296268;
			
			public const int abc_searchview_description_clear = 2131296269;
			
			public const int abc_searchview_description_query = 2131296270;
			
			public const int abc_searchview_description_search = 2131296271;
			
			public const int abc_searchview_description_submit = 2131296272;
			
			public const int abc_searchview_description_voice = 2131296273;
			
			public const int abc_shareactionprovider_share_with = 2131296274;
			
			public const int abc_shareactionprovider_share_with_application = 2131296275;
			
			public const int abc_toolbar_collapse_description = 2131296276;
			
			public const int aboutFragment = 2131296303;
			
			public const int accept = 2131296304;
			
			public const int action_settings = 2131296311;
			
			public const int app_name = 2131296314;
			
			public const int appbar_scrolling_view_behavior = 2131296291;
			
			public const int bottom_sheet_behavior = 2131296292;
			
			public const int cancel = 2131296305;
			
			public const int character_counter_pattern = 2131296293;
			
			public const int deviceFragment = 2131296300;
			
			public const int diagnosticFragment = 2131296301;
			
			public const int navigation_drawer_close = 2131296310;
			
			public const int navigation_drawer_open = 2131296309;
			
			public const int password_toggle_content_description = 2131296294;
			
			public const int path_password_eye = 2131296295;
			
			public const int path_password_eye_mask_strike_through = 2131296296;
			
			public const int path_password_eye_mask_visible = 2131296297;
			
			public const int path_password_strike_through = 2131296298;
			
			public const int preset_name_edit = 2131296306;
			
			public const int preset_value_edit_bar = 2131296308;
			
			public const int preset_value_edit_psi = 2131296307;
			
			public const int pressureFragment = 2131296299;
			
			public const int search_menu_title = 2131296277;
			
			public const int settingsFragment = 2131296302;
			
			public const int status_bar_notification_info_overflow = 2131296278;
			
			public const int v7_preference_off = 2131296256;
			
			public const int v7_preference_on = 2131296257;
			
			public const int websiteLink = 2131296312;
		}
	}
}
#pragma warning restore 1591
