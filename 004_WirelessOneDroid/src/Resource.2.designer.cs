#pragma warning disable 1591

namespace WirelessOneDroid {
	
	
	public partial class Resource {
		
		public partial class Dimension {
			
			// aapt resource value: 0x7f060013
			public const int abc_action_bar_content_inset_material = 2131099667;
			
			// aapt resource value: 0x7f060014
			public const int abc_action_bar_content_inset_with_nav = 2131099668;
			
			// aapt resource value: 0x7f060008
			public const int abc_action_bar_default_height_material = 2131099656;
			
			// aapt resource value: 0x7f060015
			public const int abc_action_bar_default_padding_end_material = 2131099669;
			
			// aapt resource value: 0x7f060016
			public const int abc_action_bar_default_padding_start_material = 2131099670;
			
			// aapt resource value: 0x7f06001c
			public const int abc_action_bar_elevation_material = 2131099676;
			
			// aapt resource value: 0x7f06001d
			public const int abc_action_bar_icon_vertical_padding_material = 2131099677;
			
			// aapt resource value: 0x7f06001e
			public const int abc_action_bar_overflow_padding_end_material = 2131099678;
			
			// aapt resource value: 0x7f06001f
			public const int abc_action_bar_overflow_padding_start_material = 2131099679;
			
			// aapt resource value: 0x7f060009
			public const int abc_action_bar_progress_bar_size = 2131099657;
			
			// aapt resource value: 0x7f060020
			public const int abc_action_bar_stacked_max_height = 2131099680;
			
			// aapt resource value: 0x7f060021
			public const int abc_action_bar_stacked_tab_max_width = 2131099681;
			
			// aapt resource value: 0x7f060022
			public const int abc_action_bar_subtitle_bottom_margin_material = 2131099682;
			
			// aapt resource value: 0x7f060023
			public const int abc_action_bar_subtitle_top_margin_material = 2131099683;
			
			// aapt resource value: 0x7f060024
			public const int abc_action_button_min_height_material = 2131099684;
			
			// aapt resource value: 0x7f060025
			public const int abc_action_button_min_width_material = 2131099685;
			
			// aapt resource value: 0x7f060026
			public const int abc_action_button_min_width_overflow_material = 2131099686;
			
			// aapt resource value: 0x7f060007
			public const int abc_alert_dialog_button_bar_height = 2131099655;
			
			// aapt resource value: 0x7f060027
			public const int abc_button_inset_horizontal_material = 2131099687;
			
			// aapt resource value: 0x7f060028
			public const int abc_button_inset_vertical_material = 2131099688;
			
			// aapt resource value: 0x7f060029
			public const int abc_button_padding_horizontal_material = 2131099689;
			
			// aapt resource value: 0x7f06002a
			public const int abc_button_padding_vertical_material = 2131099690;
			
			// aapt resource value: 0x7f06002b
			public const int abc_cascading_menus_min_smallest_width = 2131099691;
			
			// aapt resource value: 0x7f06000c
			public const int abc_config_prefDialogWidth = 2131099660;
			
			// aapt resource value: 0x7f06002c
			public const int abc_control_corner_material = 2131099692;
			
			// aapt resource value: 0x7f06002d
			public const int abc_control_inset_material = 2131099693;
			
			// aapt resource value: 0x7f06002e
			public const int abc_control_padding_material = 2131099694;
			
			// aapt resource value: 0x7f06000d
			public const int abc_dialog_fixed_height_major = 2131099661;
			
			// aapt resource value: 0x7f06000e
			public const int abc_dialog_fixed_height_minor = 2131099662;
			
			// aapt resource value: 0x7f06000f
			public const int abc_dialog_fixed_width_major = 2131099663;
			
			// aapt resource value: 0x7f060010
			public const int abc_dialog_fixed_width_minor = 2131099664;
			
			// aapt resource value: 0x7f06002f
			public const int abc_dialog_list_padding_bottom_no_buttons = 2131099695;
			
			// aapt resource value: 0x7f060030
			public const int abc_dialog_list_padding_top_no_title = 2131099696;
			
			// aapt resource value: 0x7f060011
			public const int abc_dialog_min_width_major = 2131099665;
			
			// aapt resource value: 0x7f060012
			public const int abc_dialog_min_width_minor = 2131099666;
			
			// aapt resource value: 0x7f060031
			public const int abc_dialog_padding_material = 2131099697;
			
			// aapt resource value: 0x7f060032
			public const int abc_dialog_padding_top_material = 2131099698;
			
			// aapt resource value: 0x7f060033
			public const int abc_dialog_title_divider_material = 2131099699;
			
			// aapt resource value: 0x7f060034
			public const int abc_disabled_alpha_material_dark = 2131099700;
			
			// aapt resource value: 0x7f060035
			public const int abc_disabled_alpha_material_light = 2131099701;
			
			// aapt resource value: 0x7f060036
			public const int abc_dropdownitem_icon_width = 2131099702;
			
			// aapt resource value: 0x7f060037
			public const int abc_dropdownitem_text_padding_left = 2131099703;
			
			// aapt resource value: 0x7f060038
			public const int abc_dropdownitem_text_padding_right = 2131099704;
			
			// aapt resource value: 0x7f060039
			public const int abc_edit_text_inset_bottom_material = 2131099705;
			
			// aapt resource value: 0x7f06003a
			public const int abc_edit_text_inset_horizontal_material = 2131099706;
			
			// aapt resource value: 0x7f06003b
			public const int abc_edit_text_inset_top_material = 2131099707;
			
			// aapt resource value: 0x7f06003c
			public const int abc_floating_window_z = 2131099708;
			
			// aapt resource value: 0x7f06003d
			public const int abc_list_item_padding_horizontal_material = 2131099709;
			
			// aapt resource value: 0x7f06003e
			public const int abc_panel_menu_list_width = 2131099710;
			
			// aapt resource value: 0x7f06003f
			public const int abc_progress_bar_height_material = 2131099711;
			
			// aapt resource value: 0x7f060040
			public const int abc_search_view_preferred_height = 2131099712;
			
			// aapt resource value: 0x7f060041
			public const int abc_search_view_preferred_width = 2131099713;
			
			// aapt resource value: 0x7f060042
			public const int abc_seekbar_track_background_height_material = 2131099714;
			
			// aapt resource value: 0x7f060043
			public const int abc_seekbar_track_progress_height_material = 2131099715;
			
			// aapt resource value: 0x7f060044
			public const int abc_select_dialog_padding_start_material = 2131099716;
			
			// aapt resource value: 0x7f060018
			public const int abc_switch_padding = 2131099672;
			
			// aapt resource value: 0x7f060045
			public const int abc_text_size_body_1_material = 2131099717;
			
			// aapt resource value: 0x7f060046
			public const int abc_text_size_body_2_material = 2131099718;
			
			// aapt resource value: 0x7f060047
			public const int abc_text_size_button_material = 2131099719;
			
			// aapt resource value: 0x7f060048
			public const int abc_text_size_caption_material = 2131099720;
			
			// aapt resource value: 0x7f060049
			public const int abc_text_size_display_1_material = 2131099721;
			
			// aapt resource value: 0x7f06004a
			public const int abc_text_size_display_2_material = 2131099722;
			
			// aapt resource value: 0x7f06004b
			public const int abc_text_size_display_3_material = 2131099723;
			
			// aapt resource value: 0x7f06004c
			public const int abc_text_size_display_4_material = 2131099724;
			
			// aapt resource value: 0x7f06004d
			public const int abc_text_size_headline_material = 2131099725;
			
			// aapt resource value: 0x7f06004e
			public const int abc_text_size_large_material = 2131099726;
			
			// aapt resource value: 0x7f06004f
			public const int abc_text_size_medium_material = 2131099727;
			
			// aapt resource value: 0x7f060050
			public const int abc_text_size_menu_header_material = 2131099728;
			
			// aapt resource value: 0x7f060051
			public const int abc_text_size_menu_material = 2131099729;
			
			// aapt resource value: 0x7f060052
			public const int abc_text_size_small_material = 2131099730;
			
			// aapt resource value: 0x7f060053
			public const int abc_text_size_subhead_material = 2131099731;
			
			// aapt resource value: 0x7f06000a
			public const int abc_text_size_subtitle_material_toolbar = 2131099658;
			
			// aapt resource value: 0x7f060054
			public const int abc_text_size_title_material = 2131099732;
			
			// aapt resource value: 0x7f06000b
			public const int abc_text_size_title_material_toolbar = 2131099659;
			
			// aapt resource value: 0x7f060091
			public const int activity_horizontal_margin = 2131099793;
			
			// aapt resource value: 0x7f060092
			public const int activity_vertical_margin = 2131099794;
			
			// aapt resource value: 0x7f060094
			public const int actionBarSize = 2131099796;
			
			// aapt resource value: 0x7f060096
			public const int defaultPadding = 2131099798;
			
			// aapt resource value: 0x7f060071
			public const int design_appbar_elevation = 2131099761;
			
			// aapt resource value: 0x7f060072
			public const int design_bottom_navigation_active_item_max_width = 2131099762;
			
			// aapt resource value: 0x7f060073
			public const int design_bottom_navigation_active_text_size = 2131099763;
			
			// aapt resource value: 0x7f060074
			public const int design_bottom_navigation_elevation = 2131099764;
			
			// aapt resource value: 0x7f060075
			public const int design_bottom_navigation_height = 2131099765;
			
			// aapt resource value: 0x7f060076
			public const int design_bottom_navigation_item_max_width = 2131099766;
			
			// aapt resource value: 0x7f060077
			public const int design_bottom_navigation_item_min_width = 2131099767;
			
			// aapt resource value: 0x7f060078
			public const int design_bottom_navigation_margin = 2131099768;
			
			// aapt resource value: 0x7f060079
			public const int design_bottom_navigation_shadow_height = 2131099769;
			
			// aapt resource value: 0x7f06007a
			public const int design_bottom_navigation_text_size = 2131099770;
			
			// aapt resource value: 0x7f06007b
			public const int design_bottom_sheet_modal_elevation = 2131099771;
			
			// aapt resource value: 0x7f06007c
			public const int design_bottom_sheet_peek_height_min = 2131099772;
			
			// aapt resource value: 0x7f06007d
			public const int design_fab_border_width = 2131099773;
			
			// aapt resource value: 0x7f06007e
			public const int design_fab_elevation = 2131099774;
			
			// aapt resource value: 0x7f06007f
			public const int design_fab_image_size = 2131099775;
			
			// aapt resource value: 0x7f060080
			public const int design_fab_size_mini = 2131099776;
			
			// aapt resource value: 0x7f060081
			public const int design_fab_size_normal = 2131099777;
			
			// aapt resource value: 0x7f060082
			public const int design_fab_translation_z_pressed = 2131099778;
			
			// aapt resource value: 0x7f060083
			public const int design_navigation_elevation = 2131099779;
			
			// aapt resource value: 0x7f060084
			public const int design_navigation_icon_padding = 2131099780;
			
			// aapt resource value: 0x7f060085
			public const int design_navigation_icon_size = 2131099781;
			
			// aapt resource value: 0x7f060069
			public const int design_navigation_max_width = 2131099753;
			
			// aapt resource value: 0x7f060086
			public const int design_navigation_padding_bottom = 2131099782;
			
			// aapt resource value: 0x7f060087
			public const int design_navigation_separator_vertical_padding = 2131099783;
			
			// aapt resource value: 0x7f06006a
			public const int design_snackbar_action_inline_max_width = 2131099754;
			
			// aapt resource value: 0x7f06006b
			public const int design_snackbar_background_corner_radius = 2131099755;
			
			// aapt resource value: 0x7f060088
			public const int design_snackbar_elevation = 2131099784;
			
			// aapt resource value: 0x7f06006c
			public const int design_snackbar_extra_spacing_horizontal = 2131099756;
			
			// aapt resource value: 0x7f06006d
			public const int design_snackbar_max_width = 2131099757;
			
			// aapt resource value: 0x7f06006e
			public const int design_snackbar_min_width = 2131099758;
			
			// aapt resource value: 0x7f060089
			public const int design_snackbar_padding_horizontal = 2131099785;
			
			// aapt resource value: 0x7f06008a
			public const int design_snackbar_padding_vertical = 2131099786;
			
			// aapt resource value: 0x7f06006f
			public const int design_snackbar_padding_vertical_2lines = 2131099759;
			
			// aapt resource value: 0x7f06008b
			public const int design_snackbar_text_size = 2131099787;
			
			// aapt resource value: 0x7f06008c
			public const int design_tab_max_width = 2131099788;
			
			// aapt resource value: 0x7f060070
			public const int design_tab_scrollable_min_width = 2131099760;
			
			// aapt resource value: 0x7f06008d
			public const int design_tab_text_size = 2131099789;
			
			// aapt resource value: 0x7f06008e
			public const int design_tab_text_size_2line = 2131099790;
			
			// aapt resource value: 0x7f06009a
			public const int deviceListHeaderTextSize = 2131099802;
			
			// aapt resource value: 0x7f060055
			public const int disabled_alpha_material_dark = 2131099733;
			
			// aapt resource value: 0x7f060056
			public const int disabled_alpha_material_light = 2131099734;
			
			// aapt resource value: 0x7f06009f
			public const int extraLargeTextSize = 2131099807;
			
			// aapt resource value: 0x7f060093
			public const int fab_margin = 2131099795;
			
			// aapt resource value: 0x7f060057
			public const int highlight_alpha_material_colored = 2131099735;
			
			// aapt resource value: 0x7f060058
			public const int highlight_alpha_material_dark = 2131099736;
			
			// aapt resource value: 0x7f060059
			public const int highlight_alpha_material_light = 2131099737;
			
			// aapt resource value: 0x7f06005a
			public const int hint_alpha_material_dark = 2131099738;
			
			// aapt resource value: 0x7f06005b
			public const int hint_alpha_material_light = 2131099739;
			
			// aapt resource value: 0x7f06005c
			public const int hint_pressed_alpha_material_dark = 2131099740;
			
			// aapt resource value: 0x7f06005d
			public const int hint_pressed_alpha_material_light = 2131099741;
			
			// aapt resource value: 0x7f060000
			public const int item_touch_helper_max_drag_scroll_per_frame = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int item_touch_helper_swipe_escape_max_velocity = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int item_touch_helper_swipe_escape_velocity = 2131099650;
			
			// aapt resource value: 0x7f060097
			public const int largePadding = 2131099799;
			
			// aapt resource value: 0x7f06009e
			public const int largeTextSize = 2131099806;
			
			// aapt resource value: 0x7f060099
			public const int listItemSize = 2131099801;
			
			// aapt resource value: 0x7f06009d
			public const int mediumTextSize = 2131099805;
			
			// aapt resource value: 0x7f0600a2
			public const int mediumTextSizeNew = 2131099810;
			
			// aapt resource value: 0x7f06009c
			public const int modestTextSize = 2131099804;
			
			// aapt resource value: 0x7f0600a1
			public const int modestTextSizeNew = 2131099809;
			
			// aapt resource value: 0x7f060090
			public const int nav_header_height = 2131099792;
			
			// aapt resource value: 0x7f06008f
			public const int nav_header_vertical_spacing = 2131099791;
			
			// aapt resource value: 0x7f06005e
			public const int notification_action_icon_size = 2131099742;
			
			// aapt resource value: 0x7f06005f
			public const int notification_action_text_size = 2131099743;
			
			// aapt resource value: 0x7f060060
			public const int notification_big_circle_margin = 2131099744;
			
			// aapt resource value: 0x7f060019
			public const int notification_content_margin_start = 2131099673;
			
			// aapt resource value: 0x7f060061
			public const int notification_large_icon_height = 2131099745;
			
			// aapt resource value: 0x7f060062
			public const int notification_large_icon_width = 2131099746;
			
			// aapt resource value: 0x7f06001a
			public const int notification_main_column_padding_top = 2131099674;
			
			// aapt resource value: 0x7f06001b
			public const int notification_media_narrow_margin = 2131099675;
			
			// aapt resource value: 0x7f060063
			public const int notification_right_icon_size = 2131099747;
			
			// aapt resource value: 0x7f060017
			public const int notification_right_side_padding_top = 2131099671;
			
			// aapt resource value: 0x7f060064
			public const int notification_small_icon_background_padding = 2131099748;
			
			// aapt resource value: 0x7f060065
			public const int notification_small_icon_size_as_large = 2131099749;
			
			// aapt resource value: 0x7f060066
			public const int notification_subtext_size = 2131099750;
			
			// aapt resource value: 0x7f060067
			public const int notification_top_pad = 2131099751;
			
			// aapt resource value: 0x7f060068
			public const int notification_top_pad_large_text = 2131099752;
			
			// aapt resource value: 0x7f060003
			public const int preference_icon_minWidth = 2131099651;
			
			// aapt resource value: 0x7f060004
			public const int preference_seekbar_padding_end = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int preference_seekbar_padding_start = 2131099653;
			
			// aapt resource value: 0x7f060006
			public const int preference_seekbar_value_width = 2131099654;
			
			// aapt resource value: 0x7f060098
			public const int presetHeight = 2131099800;
			
			// aapt resource value: 0x7f060095
			public const int smallPadding = 2131099797;
			
			// aapt resource value: 0x7f06009b
			public const int smallTextSize = 2131099803;
			
			// aapt resource value: 0x7f0600a0
			public const int titleTextSize = 2131099808;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int abc_ab_share_pack_mtrl_alpha = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int abc_action_bar_item_background_material = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int abc_btn_borderless_material = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int abc_btn_check_material = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int abc_btn_check_to_on_mtrl_000 = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int abc_btn_check_to_on_mtrl_015 = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int abc_btn_colored_material = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int abc_btn_default_mtrl_shape = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int abc_btn_radio_material = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int abc_btn_radio_to_on_mtrl_000 = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int abc_btn_radio_to_on_mtrl_015 = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int abc_btn_switch_to_on_mtrl_00001 = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int abc_btn_switch_to_on_mtrl_00012 = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int abc_cab_background_internal_bg = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int abc_cab_background_top_material = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int abc_cab_background_top_mtrl_alpha = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int abc_control_background_material = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int abc_dialog_material_background = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int abc_edit_text_material = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int abc_ic_ab_back_material = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int abc_ic_arrow_drop_right_black_24dp = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int abc_ic_clear_material = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int abc_ic_commit_search_api_mtrl_alpha = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int abc_ic_go_search_api_material = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int abc_ic_menu_copy_mtrl_am_alpha = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int abc_ic_menu_cut_mtrl_alpha = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int abc_ic_menu_overflow_material = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int abc_ic_menu_paste_mtrl_am_alpha = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int abc_ic_menu_selectall_mtrl_alpha = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int abc_ic_menu_share_mtrl_alpha = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int abc_ic_search_api_material = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int abc_ic_star_black_16dp = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int abc_ic_star_black_36dp = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int abc_ic_star_black_48dp = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int abc_ic_star_half_black_16dp = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int abc_ic_star_half_black_36dp = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int abc_ic_star_half_black_48dp = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int abc_ic_voice_search_api_material = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int abc_item_background_holo_dark = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int abc_item_background_holo_light = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int abc_list_divider_mtrl_alpha = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int abc_list_focused_holo = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int abc_list_longpressed_holo = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int abc_list_pressed_holo_dark = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int abc_list_pressed_holo_light = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int abc_list_selector_background_transition_holo_dark = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int abc_list_selector_background_transition_holo_light = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int abc_list_selector_disabled_holo_dark = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int abc_list_selector_disabled_holo_light = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int abc_list_selector_holo_dark = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int abc_list_selector_holo_light = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int abc_menu_hardkey_panel_mtrl_mult = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int abc_popup_background_mtrl_mult = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int abc_ratingbar_indicator_material = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int abc_ratingbar_material = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int abc_ratingbar_small_material = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int abc_scrubber_control_off_mtrl_alpha = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int abc_scrubber_control_to_pressed_mtrl_000 = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int abc_scrubber_control_to_pressed_mtrl_005 = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int abc_scrubber_primary_mtrl_alpha = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int abc_scrubber_track_mtrl_alpha = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int abc_seekbar_thumb_material = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int abc_seekbar_tick_mark_material = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int abc_seekbar_track_material = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int abc_spinner_mtrl_am_alpha = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int abc_spinner_textfield_background_material = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int abc_switch_thumb_material = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int abc_switch_track_mtrl_alpha = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int abc_tab_indicator_material = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int abc_tab_indicator_mtrl_alpha = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int abc_text_cursor_material = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int abc_text_select_handle_left_mtrl_dark = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int abc_text_select_handle_left_mtrl_light = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int abc_text_select_handle_middle_mtrl_dark = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int abc_text_select_handle_middle_mtrl_light = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int abc_text_select_handle_right_mtrl_dark = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int abc_text_select_handle_right_mtrl_light = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int abc_textfield_activated_mtrl_alpha = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int abc_textfield_default_mtrl_alpha = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int abc_textfield_search_activated_mtrl_alpha = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int abc_textfield_search_default_mtrl_alpha = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int abc_textfield_search_material = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int abc_vector_test = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int Airlift_logo = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int app_theme_background = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int Arrow = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int arrow_down = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int arrow_down_disabled = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int arrow_down_pressed = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int arrow_up = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int arrow_up_disabled = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int arrow_up_pressed = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int AutientLogoLight = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int avd_hide_password = 2130837597;
			
			// aapt resource value: 0x7f0200a6
			public const int avd_hide_password_1 = 2130837670;
			
			// aapt resource value: 0x7f0200a7
			public const int avd_hide_password_2 = 2130837671;
			
			// aapt resource value: 0x7f0200a8
			public const int avd_hide_password_3 = 2130837672;
			
			// aapt resource value: 0x7f02005e
			public const int avd_show_password = 2130837598;
			
			// aapt resource value: 0x7f0200a9
			public const int avd_show_password_1 = 2130837673;
			
			// aapt resource value: 0x7f0200aa
			public const int avd_show_password_2 = 2130837674;
			
			// aapt resource value: 0x7f0200ab
			public const int avd_show_password_3 = 2130837675;
			
			// aapt resource value: 0x7f02005f
			public const int check_mark = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int design_bottom_navigation_item_background = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int design_fab_background = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int design_ic_visibility = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int design_ic_visibility_off = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int design_password_eye = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int design_snackbar_background = 2130837605;
			
			// aapt resource value: 0x7f020066
			public const int error_caution = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int filled_signal_clip = 2130837607;
			
			// aapt resource value: 0x7f0200a0
			public const int ic_menu_camera = 2130837664;
			
			// aapt resource value: 0x7f0200a1
			public const int ic_menu_gallery = 2130837665;
			
			// aapt resource value: 0x7f0200a3
			public const int ic_menu_manage = 2130837667;
			
			// aapt resource value: 0x7f0200a5
			public const int ic_menu_send = 2130837669;
			
			// aapt resource value: 0x7f0200a4
			public const int ic_menu_share = 2130837668;
			
			// aapt resource value: 0x7f0200a2
			public const int ic_menu_slideshow = 2130837666;
			
			// aapt resource value: 0x7f020068
			public const int ic_settings_white = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int ic_signal_cellular_4_bar_black_48dp = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int ic_signal_cellular_4_bar_white_48dp = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int ic_signal_cellular_null_black_48dp = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int ic_signal_cellular_null_white_48dp = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int info_icon_active = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public const int info_icon_inactive = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int Menu_about = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int Menu_about_active = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int Menu_about_pressed = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int Menu_dashboard = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int Menu_dashboard_active = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int Menu_dashboard_pressed = 2130837620;
			
			// aapt resource value: 0x7f020075
			public const int Menu_devices = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int Menu_devices_active = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int Menu_devices_pressed = 2130837623;
			
			// aapt resource value: 0x7f020078
			public const int Menu_help = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int Menu_help_active = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int Menu_help_pressed = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int Menu_settings = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public const int Menu_settings_active = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public const int Menu_settings_pressed = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public const int Menu_troubleshoot = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int Menu_troubleshoot_active = 2130837631;
			
			// aapt resource value: 0x7f020080
			public const int Menu_troubleshoot_pressed = 2130837632;
			
			// aapt resource value: 0x7f020081
			public const int Nav_hamburger = 2130837633;
			
			// aapt resource value: 0x7f020082
			public const int navigation_empty_icon = 2130837634;
			
			// aapt resource value: 0x7f020083
			public const int notification_action_background = 2130837635;
			
			// aapt resource value: 0x7f020084
			public const int notification_bg = 2130837636;
			
			// aapt resource value: 0x7f020085
			public const int notification_bg_low = 2130837637;
			
			// aapt resource value: 0x7f020086
			public const int notification_bg_low_normal = 2130837638;
			
			// aapt resource value: 0x7f020087
			public const int notification_bg_low_pressed = 2130837639;
			
			// aapt resource value: 0x7f020088
			public const int notification_bg_normal = 2130837640;
			
			// aapt resource value: 0x7f020089
			public const int notification_bg_normal_pressed = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public const int notification_icon_background = 2130837642;
			
			// aapt resource value: 0x7f02009e
			public const int notification_template_icon_bg = 2130837662;
			
			// aapt resource value: 0x7f02009f
			public const int notification_template_icon_low_bg = 2130837663;
			
			// aapt resource value: 0x7f02008b
			public const int notification_tile_bg = 2130837643;
			
			// aapt resource value: 0x7f02008c
			public const int notify_panel_notification_icon_bg = 2130837644;
			
			// aapt resource value: 0x7f02008d
			public const int preset1_active = 2130837645;
			
			// aapt resource value: 0x7f02008e
			public const int preset1_inactive = 2130837646;
			
			// aapt resource value: 0x7f02008f
			public const int preset2_active = 2130837647;
			
			// aapt resource value: 0x7f020090
			public const int preset2_inactive = 2130837648;
			
			// aapt resource value: 0x7f020091
			public const int preset3_active = 2130837649;
			
			// aapt resource value: 0x7f020092
			public const int preset3_inactive = 2130837650;
			
			// aapt resource value: 0x7f020093
			public const int pressure_down_button = 2130837651;
			
			// aapt resource value: 0x7f020094
			public const int pressure_up_button = 2130837652;
			
			// aapt resource value: 0x7f020095
			public const int progress_signal_clip = 2130837653;
			
			// aapt resource value: 0x7f020096
			public const int side_nav_bar = 2130837654;
			
			// aapt resource value: 0x7f020097
			public const int simple_border_gray = 2130837655;
			
			// aapt resource value: 0x7f020098
			public const int Splash = 2130837656;
			
			// aapt resource value: 0x7f020099
			public const int splash_screen = 2130837657;
			
			// aapt resource value: 0x7f02009a
			public const int splash_screen_test = 2130837658;
			
			// aapt resource value: 0x7f02009b
			public const int WirelessONE_app = 2130837659;
			
			// aapt resource value: 0x7f02009c
			public const int WirelessONE_icon = 2130837660;
			
			// aapt resource value: 0x7f02009d
			public const int wirelessOne_logo = 2130837661;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f0700f2
			public const int UpdateFirmware = 2131165426;
			
			// aapt resource value: 0x7f0700f4
			public const int about = 2131165428;
			
			// aapt resource value: 0x7f0700a9
			public const int action0 = 2131165353;
			
			// aapt resource value: 0x7f070064
			public const int action_bar = 2131165284;
			
			// aapt resource value: 0x7f070001
			public const int action_bar_activity_content = 2131165185;
			
			// aapt resource value: 0x7f070063
			public const int action_bar_container = 2131165283;
			
			// aapt resource value: 0x7f07005f
			public const int action_bar_root = 2131165279;
			
			// aapt resource value: 0x7f070002
			public const int action_bar_spinner = 2131165186;
			
			// aapt resource value: 0x7f070042
			public const int action_bar_subtitle = 2131165250;
			
			// aapt resource value: 0x7f070041
			public const int action_bar_title = 2131165249;
			
			// aapt resource value: 0x7f0700a6
			public const int action_container = 2131165350;
			
			// aapt resource value: 0x7f070065
			public const int action_context_bar = 2131165285;
			
			// aapt resource value: 0x7f0700ad
			public const int action_divider = 2131165357;
			
			// aapt resource value: 0x7f0700a7
			public const int action_image = 2131165351;
			
			// aapt resource value: 0x7f070003
			public const int action_menu_divider = 2131165187;
			
			// aapt resource value: 0x7f070004
			public const int action_menu_presenter = 2131165188;
			
			// aapt resource value: 0x7f070061
			public const int action_mode_bar = 2131165281;
			
			// aapt resource value: 0x7f070060
			public const int action_mode_bar_stub = 2131165280;
			
			// aapt resource value: 0x7f070043
			public const int action_mode_close_button = 2131165251;
			
			// aapt resource value: 0x7f0700a8
			public const int action_text = 2131165352;
			
			// aapt resource value: 0x7f0700b6
			public const int actions = 2131165366;
			
			// aapt resource value: 0x7f0700e8
			public const int activeErrors = 2131165416;
			
			// aapt resource value: 0x7f070044
			public const int activity_chooser_view_content = 2131165252;
			
			// aapt resource value: 0x7f07001e
			public const int add = 2131165214;
			
			// aapt resource value: 0x7f070058
			public const int alertTitle = 2131165272;
			
			// aapt resource value: 0x7f07003d
			public const int all = 2131165245;
			
			// aapt resource value: 0x7f070023
			public const int always = 2131165219;
			
			// aapt resource value: 0x7f07007a
			public const int appVersionTextView = 2131165306;
			
			// aapt resource value: 0x7f07007e
			public const int appbar = 2131165310;
			
			// aapt resource value: 0x7f07002f
			public const int auto = 2131165231;
			
			// aapt resource value: 0x7f070073
			public const int baseLayout = 2131165299;
			
			// aapt resource value: 0x7f070020
			public const int beginning = 2131165216;
			
			// aapt resource value: 0x7f070028
			public const int bottom = 2131165224;
			
			// aapt resource value: 0x7f070091
			public const int buttonBar = 2131165329;
			
			// aapt resource value: 0x7f07004b
			public const int buttonPanel = 2131165259;
			
			// aapt resource value: 0x7f0700aa
			public const int cancel_action = 2131165354;
			
			// aapt resource value: 0x7f070092
			public const int cancel_button = 2131165330;
			
			// aapt resource value: 0x7f070030
			public const int center = 2131165232;
			
			// aapt resource value: 0x7f070031
			public const int center_horizontal = 2131165233;
			
			// aapt resource value: 0x7f070032
			public const int center_vertical = 2131165234;
			
			// aapt resource value: 0x7f0700eb
			public const int checkUsageButton = 2131165419;
			
			// aapt resource value: 0x7f07005b
			public const int checkbox = 2131165275;
			
			// aapt resource value: 0x7f0700b2
			public const int chronometer = 2131165362;
			
			// aapt resource value: 0x7f0700ea
			public const int clearDtcButton = 2131165418;
			
			// aapt resource value: 0x7f070039
			public const int clip_horizontal = 2131165241;
			
			// aapt resource value: 0x7f07003a
			public const int clip_vertical = 2131165242;
			
			// aapt resource value: 0x7f070024
			public const int collapseActionView = 2131165220;
			
			// aapt resource value: 0x7f070077
			public const int contactText = 2131165303;
			
			// aapt resource value: 0x7f070083
			public const int container = 2131165315;
			
			// aapt resource value: 0x7f07004e
			public const int contentPanel = 2131165262;
			
			// aapt resource value: 0x7f070080
			public const int content_frame = 2131165312;
			
			// aapt resource value: 0x7f070084
			public const int coordinator = 2131165316;
			
			// aapt resource value: 0x7f070055
			public const int custom = 2131165269;
			
			// aapt resource value: 0x7f070054
			public const int customPanel = 2131165268;
			
			// aapt resource value: 0x7f0700ee
			public const int dashboard = 2131165422;
			
			// aapt resource value: 0x7f070062
			public const int decor_content_parent = 2131165282;
			
			// aapt resource value: 0x7f070047
			public const int default_activity_button = 2131165255;
			
			// aapt resource value: 0x7f070086
			public const int design_bottom_sheet = 2131165318;
			
			// aapt resource value: 0x7f07008d
			public const int design_menu_item_action_area = 2131165325;
			
			// aapt resource value: 0x7f07008c
			public const int design_menu_item_action_area_stub = 2131165324;
			
			// aapt resource value: 0x7f07008b
			public const int design_menu_item_text = 2131165323;
			
			// aapt resource value: 0x7f07008a
			public const int design_navigation_view = 2131165322;
			
			// aapt resource value: 0x7f0700e6
			public const int detailedErrorDescription = 2131165414;
			
			// aapt resource value: 0x7f07007d
			public const int detailsButton = 2131165309;
			
			// aapt resource value: 0x7f070096
			public const int deviceConnectionStateTextView = 2131165334;
			
			// aapt resource value: 0x7f07009a
			public const int deviceHeaderView = 2131165338;
			
			// aapt resource value: 0x7f070095
			public const int deviceIdentifierTextView = 2131165333;
			
			// aapt resource value: 0x7f07009b
			public const int deviceListSwipeRefresh = 2131165339;
			
			// aapt resource value: 0x7f07009c
			public const int deviceListView = 2131165340;
			
			// aapt resource value: 0x7f070098
			public const int deviceName = 2131165336;
			
			// aapt resource value: 0x7f070099
			public const int deviceStatus = 2131165337;
			
			// aapt resource value: 0x7f070090
			public const int device_list_frame = 2131165328;
			
			// aapt resource value: 0x7f0700ef
			public const int devices = 2131165423;
			
			// aapt resource value: 0x7f070012
			public const int disableHome = 2131165202;
			
			// aapt resource value: 0x7f0700c5
			public const int downButton = 2131165381;
			
			// aapt resource value: 0x7f0700a3
			public const int drawer_layout = 2131165347;
			
			// aapt resource value: 0x7f070066
			public const int edit_query = 2131165286;
			
			// aapt resource value: 0x7f070021
			public const int end = 2131165217;
			
			// aapt resource value: 0x7f0700bc
			public const int end_padder = 2131165372;
			
			// aapt resource value: 0x7f07002a
			public const int enterAlways = 2131165226;
			
			// aapt resource value: 0x7f07002b
			public const int enterAlwaysCollapsed = 2131165227;
			
			// aapt resource value: 0x7f0700e5
			public const int errorDescription = 2131165413;
			
			// aapt resource value: 0x7f0700e7
			public const int errorNumber = 2131165415;
			
			// aapt resource value: 0x7f07002c
			public const int exitUntilCollapsed = 2131165228;
			
			// aapt resource value: 0x7f070045
			public const int expand_activities_button = 2131165253;
			
			// aapt resource value: 0x7f07005a
			public const int expanded_menu = 2131165274;
			
			// aapt resource value: 0x7f07003b
			public const int fill = 2131165243;
			
			// aapt resource value: 0x7f07003c
			public const int fill_horizontal = 2131165244;
			
			// aapt resource value: 0x7f070033
			public const int fill_vertical = 2131165235;
			
			// aapt resource value: 0x7f0700c1
			public const int fillerViewHorizontal = 2131165377;
			
			// aapt resource value: 0x7f0700bd
			public const int fillerViewVertical1 = 2131165373;
			
			// aapt resource value: 0x7f0700bf
			public const int fillerViewVertical2 = 2131165375;
			
			// aapt resource value: 0x7f0700c4
			public const int fillerViewVertical3 = 2131165380;
			
			// aapt resource value: 0x7f0700c6
			public const int fillerViewVertical4 = 2131165382;
			
			// aapt resource value: 0x7f0700a2
			public const int firmwareUpdateProgress = 2131165346;
			
			// aapt resource value: 0x7f0700a1
			public const int firmwareUpdateStatusText = 2131165345;
			
			// aapt resource value: 0x7f07007c
			public const int firmwareVersionTextView = 2131165308;
			
			// aapt resource value: 0x7f07003f
			public const int @fixed = 2131165247;
			
			// aapt resource value: 0x7f07009d
			public const int flashInfoText = 2131165341;
			
			// aapt resource value: 0x7f07009e
			public const int flashProgressBar = 2131165342;
			
			// aapt resource value: 0x7f07009f
			public const int flashStatusText = 2131165343;
			
			// aapt resource value: 0x7f0700a4
			public const int frame = 2131165348;
			
			// aapt resource value: 0x7f0700f3
			public const int help = 2131165427;
			
			// aapt resource value: 0x7f070005
			public const int home = 2131165189;
			
			// aapt resource value: 0x7f070013
			public const int homeAsUp = 2131165203;
			
			// aapt resource value: 0x7f070049
			public const int icon = 2131165257;
			
			// aapt resource value: 0x7f0700c7
			public const int icon_frame = 2131165383;
			
			// aapt resource value: 0x7f0700b7
			public const int icon_group = 2131165367;
			
			// aapt resource value: 0x7f070025
			public const int ifRoom = 2131165221;
			
			// aapt resource value: 0x7f070046
			public const int image = 2131165254;
			
			// aapt resource value: 0x7f070074
			public const int imageView1 = 2131165300;
			
			// aapt resource value: 0x7f070075
			public const int imageView2 = 2131165301;
			
			// aapt resource value: 0x7f0700b3
			public const int info = 2131165363;
			
			// aapt resource value: 0x7f070000
			public const int item_touch_helper_previous_elevation = 2131165184;
			
			// aapt resource value: 0x7f070082
			public const int largeLabel = 2131165314;
			
			// aapt resource value: 0x7f070034
			public const int left = 2131165236;
			
			// aapt resource value: 0x7f0700d0
			public const int leftImage = 2131165392;
			
			// aapt resource value: 0x7f0700d6
			public const int leftImage1 = 2131165398;
			
			// aapt resource value: 0x7f0700db
			public const int leftImage2 = 2131165403;
			
			// aapt resource value: 0x7f0700e0
			public const int leftImage3 = 2131165408;
			
			// aapt resource value: 0x7f0700b8
			public const int line1 = 2131165368;
			
			// aapt resource value: 0x7f0700ba
			public const int line3 = 2131165370;
			
			// aapt resource value: 0x7f070094
			public const int linearLayout1 = 2131165332;
			
			// aapt resource value: 0x7f0700c9
			public const int list = 2131165385;
			
			// aapt resource value: 0x7f07000f
			public const int listMode = 2131165199;
			
			// aapt resource value: 0x7f070048
			public const int list_item = 2131165256;
			
			// aapt resource value: 0x7f0700ed
			public const int masked = 2131165421;
			
			// aapt resource value: 0x7f0700ac
			public const int media_actions = 2131165356;
			
			// aapt resource value: 0x7f070022
			public const int middle = 2131165218;
			
			// aapt resource value: 0x7f07003e
			public const int mini = 2131165246;
			
			// aapt resource value: 0x7f070019
			public const int multiply = 2131165209;
			
			// aapt resource value: 0x7f0700a5
			public const int nav_view = 2131165349;
			
			// aapt resource value: 0x7f070089
			public const int navigation_header_container = 2131165321;
			
			// aapt resource value: 0x7f070026
			public const int never = 2131165222;
			
			// aapt resource value: 0x7f070014
			public const int none = 2131165204;
			
			// aapt resource value: 0x7f070010
			public const int normal = 2131165200;
			
			// aapt resource value: 0x7f0700b5
			public const int notification_background = 2131165365;
			
			// aapt resource value: 0x7f0700af
			public const int notification_main_column = 2131165359;
			
			// aapt resource value: 0x7f0700ae
			public const int notification_main_column_container = 2131165358;
			
			// aapt resource value: 0x7f070037
			public const int parallax = 2131165239;
			
			// aapt resource value: 0x7f07004d
			public const int parentPanel = 2131165261;
			
			// aapt resource value: 0x7f0700e9
			public const int pendingErrors = 2131165417;
			
			// aapt resource value: 0x7f070038
			public const int pin = 2131165240;
			
			// aapt resource value: 0x7f0700e4
			public const int preferenceFrame = 2131165412;
			
			// aapt resource value: 0x7f0700d5
			public const int preset1Layout = 2131165397;
			
			// aapt resource value: 0x7f0700da
			public const int preset2Layout = 2131165402;
			
			// aapt resource value: 0x7f0700df
			public const int preset3Layout = 2131165407;
			
			// aapt resource value: 0x7f0700d1
			public const int presetName = 2131165393;
			
			// aapt resource value: 0x7f0700d7
			public const int presetName1 = 2131165399;
			
			// aapt resource value: 0x7f0700dc
			public const int presetName2 = 2131165404;
			
			// aapt resource value: 0x7f0700e1
			public const int presetName3 = 2131165409;
			
			// aapt resource value: 0x7f0700cd
			public const int presetNameEditText = 2131165389;
			
			// aapt resource value: 0x7f0700d2
			public const int presetValue = 2131165394;
			
			// aapt resource value: 0x7f0700d8
			public const int presetValue1 = 2131165400;
			
			// aapt resource value: 0x7f0700dd
			public const int presetValue2 = 2131165405;
			
			// aapt resource value: 0x7f0700e2
			public const int presetValue3 = 2131165410;
			
			// aapt resource value: 0x7f0700cf
			public const int presetValueEditText = 2131165391;
			
			// aapt resource value: 0x7f0700ce
			public const int presetValueEditTextInputLayout = 2131165390;
			
			// aapt resource value: 0x7f0700c2
			public const int pressureValue = 2131165378;
			
			// aapt resource value: 0x7f0700c3
			public const int pressureValueUnitTag = 2131165379;
			
			// aapt resource value: 0x7f070006
			public const int progress_circular = 2131165190;
			
			// aapt resource value: 0x7f070007
			public const int progress_horizontal = 2131165191;
			
			// aapt resource value: 0x7f07005d
			public const int radio = 2131165277;
			
			// aapt resource value: 0x7f070035
			public const int right = 2131165237;
			
			// aapt resource value: 0x7f0700d3
			public const int rightImageButton = 2131165395;
			
			// aapt resource value: 0x7f0700d9
			public const int rightImageButton1 = 2131165401;
			
			// aapt resource value: 0x7f0700de
			public const int rightImageButton2 = 2131165406;
			
			// aapt resource value: 0x7f0700e3
			public const int rightImageButton3 = 2131165411;
			
			// aapt resource value: 0x7f0700b4
			public const int right_icon = 2131165364;
			
			// aapt resource value: 0x7f0700b0
			public const int right_side = 2131165360;
			
			// aapt resource value: 0x7f070093
			public const int scan_button = 2131165331;
			
			// aapt resource value: 0x7f07008f
			public const int scanningProgress = 2131165327;
			
			// aapt resource value: 0x7f07001a
			public const int screen = 2131165210;
			
			// aapt resource value: 0x7f07002d
			public const int scroll = 2131165229;
			
			// aapt resource value: 0x7f070053
			public const int scrollIndicatorDown = 2131165267;
			
			// aapt resource value: 0x7f07004f
			public const int scrollIndicatorUp = 2131165263;
			
			// aapt resource value: 0x7f070050
			public const int scrollView = 2131165264;
			
			// aapt resource value: 0x7f070040
			public const int scrollable = 2131165248;
			
			// aapt resource value: 0x7f070068
			public const int search_badge = 2131165288;
			
			// aapt resource value: 0x7f070067
			public const int search_bar = 2131165287;
			
			// aapt resource value: 0x7f070069
			public const int search_button = 2131165289;
			
			// aapt resource value: 0x7f07006e
			public const int search_close_btn = 2131165294;
			
			// aapt resource value: 0x7f07006a
			public const int search_edit_frame = 2131165290;
			
			// aapt resource value: 0x7f070070
			public const int search_go_btn = 2131165296;
			
			// aapt resource value: 0x7f07006b
			public const int search_mag_icon = 2131165291;
			
			// aapt resource value: 0x7f07006c
			public const int search_plate = 2131165292;
			
			// aapt resource value: 0x7f07006d
			public const int search_src_text = 2131165293;
			
			// aapt resource value: 0x7f070071
			public const int search_voice_btn = 2131165297;
			
			// aapt resource value: 0x7f0700ca
			public const int seekbar = 2131165386;
			
			// aapt resource value: 0x7f0700cb
			public const int seekbar_value = 2131165387;
			
			// aapt resource value: 0x7f070072
			public const int select_dialog_listview = 2131165298;
			
			// aapt resource value: 0x7f0700f1
			public const int settings = 2131165425;
			
			// aapt resource value: 0x7f07005c
			public const int shortcut = 2131165276;
			
			// aapt resource value: 0x7f070015
			public const int showCustom = 2131165205;
			
			// aapt resource value: 0x7f070016
			public const int showHome = 2131165206;
			
			// aapt resource value: 0x7f070017
			public const int showTitle = 2131165207;
			
			// aapt resource value: 0x7f070097
			public const int signalStrengthImage = 2131165335;
			
			// aapt resource value: 0x7f070078
			public const int siteLink = 2131165304;
			
			// aapt resource value: 0x7f070081
			public const int smallLabel = 2131165313;
			
			// aapt resource value: 0x7f070088
			public const int snackbar_action = 2131165320;
			
			// aapt resource value: 0x7f070087
			public const int snackbar_text = 2131165319;
			
			// aapt resource value: 0x7f07002e
			public const int snap = 2131165230;
			
			// aapt resource value: 0x7f07007b
			public const int softwareVersionTextView = 2131165307;
			
			// aapt resource value: 0x7f07004c
			public const int spacer = 2131165260;
			
			// aapt resource value: 0x7f0700c8
			public const int spinner = 2131165384;
			
			// aapt resource value: 0x7f070008
			public const int split_action_bar = 2131165192;
			
			// aapt resource value: 0x7f07001b
			public const int src_atop = 2131165211;
			
			// aapt resource value: 0x7f07001c
			public const int src_in = 2131165212;
			
			// aapt resource value: 0x7f07001d
			public const int src_over = 2131165213;
			
			// aapt resource value: 0x7f070036
			public const int start = 2131165238;
			
			// aapt resource value: 0x7f0700a0
			public const int start_button = 2131165344;
			
			// aapt resource value: 0x7f0700d4
			public const int statusTextView = 2131165396;
			
			// aapt resource value: 0x7f0700ab
			public const int status_bar_latest_event_content = 2131165355;
			
			// aapt resource value: 0x7f07005e
			public const int submenuarrow = 2131165278;
			
			// aapt resource value: 0x7f07006f
			public const int submit_area = 2131165295;
			
			// aapt resource value: 0x7f0700cc
			public const int switchWidget = 2131165388;
			
			// aapt resource value: 0x7f070011
			public const int tabMode = 2131165201;
			
			// aapt resource value: 0x7f0700bb
			public const int text = 2131165371;
			
			// aapt resource value: 0x7f0700b9
			public const int text2 = 2131165369;
			
			// aapt resource value: 0x7f0700c0
			public const int textLinearLayout = 2131165376;
			
			// aapt resource value: 0x7f070052
			public const int textSpacerNoButtons = 2131165266;
			
			// aapt resource value: 0x7f070051
			public const int textSpacerNoTitle = 2131165265;
			
			// aapt resource value: 0x7f070076
			public const int textView2 = 2131165302;
			
			// aapt resource value: 0x7f070079
			public const int textView4 = 2131165305;
			
			// aapt resource value: 0x7f07008e
			public const int text_input_password_toggle = 2131165326;
			
			// aapt resource value: 0x7f07000c
			public const int textinput_counter = 2131165196;
			
			// aapt resource value: 0x7f07000d
			public const int textinput_error = 2131165197;
			
			// aapt resource value: 0x7f0700b1
			public const int time = 2131165361;
			
			// aapt resource value: 0x7f07004a
			public const int title = 2131165258;
			
			// aapt resource value: 0x7f070059
			public const int titleDividerNoCustom = 2131165273;
			
			// aapt resource value: 0x7f070057
			public const int title_template = 2131165271;
			
			// aapt resource value: 0x7f07007f
			public const int toolbar = 2131165311;
			
			// aapt resource value: 0x7f070029
			public const int top = 2131165225;
			
			// aapt resource value: 0x7f070056
			public const int topPanel = 2131165270;
			
			// aapt resource value: 0x7f070085
			public const int touch_outside = 2131165317;
			
			// aapt resource value: 0x7f07000a
			public const int transition_current_scene = 2131165194;
			
			// aapt resource value: 0x7f07000b
			public const int transition_scene_layoutid_cache = 2131165195;
			
			// aapt resource value: 0x7f0700f0
			public const int troubleshoot = 2131165424;
			
			// aapt resource value: 0x7f0700be
			public const int upButton = 2131165374;
			
			// aapt resource value: 0x7f070009
			public const int up = 2131165193;
			
			// aapt resource value: 0x7f070018
			public const int useLogo = 2131165208;
			
			// aapt resource value: 0x7f07000e
			public const int view_offset_helper = 2131165198;
			
			// aapt resource value: 0x7f0700ec
			public const int visible = 2131165420;
			
			// aapt resource value: 0x7f070027
			public const int withText = 2131165223;
			
			// aapt resource value: 0x7f07001f
			public const int wrap_content = 2131165215;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Integer {
			
			// aapt resource value: 0x7f0c0000
			public const int abc_config_activityDefaultDur = 2131492864;
			
			// aapt resource value: 0x7f0c0001
			public const int abc_config_activityShortDur = 2131492865;
			
			// aapt resource value: 0x7f0c0005
			public const int app_bar_elevation_anim_duration = 2131492869;
			
			// aapt resource value: 0x7f0c0006
			public const int bottom_sheet_slide_duration = 2131492870;
			
			// aapt resource value: 0x7f0c0002
			public const int cancel_button_image_alpha = 2131492866;
			
			// aapt resource value: 0x7f0c0004
			public const int design_snackbar_text_max_lines = 2131492868;
			
			// aapt resource value: 0x7f0c0007
			public const int hide_password_duration = 2131492871;
			
			// aapt resource value: 0x7f0c0003
			public const int status_bar_notification_info_maxnum = 2131492867;
			
			// aapt resource value: 0x7f0c0008
			public const int show_password_duration = 2131492872;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
	}
}
#pragma warning restore 1591
