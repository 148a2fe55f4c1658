/*
 * Builds a three-level NativeUI menu tree for choosing a gang, then a set within that gang, then
 * that set's clothing, and wires each level to native calls on the player's character. The main
 * menu records the gang in CurrentPlayerGangIndex and passes the gang's first set model to
 * SetGangSelectorModel. Each set menu calls SetGangSelectorModel again as its highlight moves, so
 * the character previews a set before its appearance menu is opened. Each appearance menu turns
 * list changes into component or prop calls, undoes them all when it closes, and calls
 * LeaveGangSelectorAndStartGangMod from its last item. Every menu must exist before BindMenuToItem
 * links it, and each list-item field must be assigned before the OnListChange handler compares
 * against it by reference.
 */
using System;
using System.Drawing;
using GTA;
using GTA.Native;
using NativeUI;

public partial class Main
{
	/// <summary>
	/// Builds and wires every gang selector menu in one pass: it creates and styles all sixteen
	/// menus, fills them with items, binds children to parents and attaches handlers. Creation
	/// comes first because BindMenuToItem needs the child menu instance, so a set menu cannot be
	/// bound before its appearance menus exist. The handlers are closures over this and read the
	/// menu and list-item fields when an event fires, not when they are attached.
	/// </summary>
	private void InitializeGangSelectorMenus()
	{
		// Root of the tree, with one entry per gang. The empty title leaves the banner image and
		// the "CHOOSE GANG" subtitle as the only heading, and new Point() gives a zero offset, so
		// the menu sits at NativeUI's default position.
		this.GangSelectorMainMenu = new UIMenu("", "CHOOSE GANG", new Point());
		// Registering with MenuPool puts this menu in the same pool as the other selector menus,
		// which NativeUI processes and draws as a group.
		this.MenuPool.Add(this.GangSelectorMainMenu);
		// The banner is loaded from an image path instead of the default banner. Each gang reuses
		// one image for its set menu and all of that gang's appearance menus.
		this.GangSelectorMainMenu.SetBannerType("scripts\\GangMod\\Textures\\ui_gangmod_title.png");
		// Turning off MouseEdgeEnabled stops the mouse at the screen edge from turning the
		// gameplay camera while this menu is open.
		this.GangSelectorMainMenu.MouseEdgeEnabled = false;
		// With ResetCursorOnOpen false, NativeUI leaves the mouse cursor where it is when this
		// menu opens instead of moving it back to a fixed spot.
		this.GangSelectorMainMenu.ResetCursorOnOpen = false;




		// Second level for the Families, listing that gang's sets. Its subtitle tint and banner
		// also appear on the three Families appearance menus below, so every Families screen looks
		// the same.
		this.GangSelectorFamiliesSetMenu = new UIMenu("", "CHOOSE SET", new Point());
		this.MenuPool.Add(this.GangSelectorFamiliesSetMenu);
		// Same RGB triple as the Families appearance menus' subtitles; keep them in step if the
		// tint changes.
		this.GangSelectorFamiliesSetMenu.Subtitle.Color = Color.FromArgb(173, 237, 173);
		this.GangSelectorFamiliesSetMenu.SetBannerType("scripts\\GangMod\\Textures\\ui_gang_families.png");
		this.GangSelectorFamiliesSetMenu.MouseEdgeEnabled = false;
		this.GangSelectorFamiliesSetMenu.ResetCursorOnOpen = false;

		// Ballas set menu, built the same way as the Families one. Its subtitle colour and banner
		// are repeated on the ESB, OCB and SRB appearance menus.
		this.GangSelectorBallasSetMenu = new UIMenu("", "CHOOSE SET", new Point());
		this.MenuPool.Add(this.GangSelectorBallasSetMenu);
		this.GangSelectorBallasSetMenu.Subtitle.Color = Color.FromArgb(187, 145, 255);
		this.GangSelectorBallasSetMenu.SetBannerType("scripts\\GangMod\\Textures\\ui_gang_ballas.png");
		this.GangSelectorBallasSetMenu.MouseEdgeEnabled = false;
		this.GangSelectorBallasSetMenu.ResetCursorOnOpen = false;

		// Vagos set menu. Its subtitle colour and banner are shared with the NSV, LSV and ESV
		// appearance menus created further down.
		this.GangSelectorVagosSetMenu = new UIMenu("", "CHOOSE SET", new Point());
		this.MenuPool.Add(this.GangSelectorVagosSetMenu);
		this.GangSelectorVagosSetMenu.Subtitle.Color = Color.FromArgb(254, 245, 150);
		this.GangSelectorVagosSetMenu.SetBannerType("scripts\\GangMod\\Textures\\ui_gang_vagos.png");
		this.GangSelectorVagosSetMenu.MouseEdgeEnabled = false;
		this.GangSelectorVagosSetMenu.ResetCursorOnOpen = false;




		// Third level: one appearance menu per set. All nine are created here, before any items
		// are added, because the set menus bind to these instances a few blocks later.
		this.GangSelectorFamiliesCGFAppearanceMenu = new UIMenu("", "APPEARANCE", new Point());
		this.MenuPool.Add(this.GangSelectorFamiliesCGFAppearanceMenu);
		this.GangSelectorFamiliesCGFAppearanceMenu.Subtitle.Color = Color.FromArgb(173, 237, 173);
		this.GangSelectorFamiliesCGFAppearanceMenu.SetBannerType("scripts\\GangMod\\Textures\\ui_gang_families.png");
		this.GangSelectorFamiliesCGFAppearanceMenu.MouseEdgeEnabled = false;
		this.GangSelectorFamiliesCGFAppearanceMenu.ResetCursorOnOpen = false;

		// CAF appearance menu; styling identical to the other Families appearance menus.
		this.GangSelectorFamiliesCAFAppearanceMenu = new UIMenu("", "APPEARANCE", new Point());
		this.MenuPool.Add(this.GangSelectorFamiliesCAFAppearanceMenu);
		this.GangSelectorFamiliesCAFAppearanceMenu.Subtitle.Color = Color.FromArgb(173, 237, 173);
		this.GangSelectorFamiliesCAFAppearanceMenu.SetBannerType("scripts\\GangMod\\Textures\\ui_gang_families.png");
		this.GangSelectorFamiliesCAFAppearanceMenu.MouseEdgeEnabled = false;
		this.GangSelectorFamiliesCAFAppearanceMenu.ResetCursorOnOpen = false;

		// DNF appearance menu; same Families styling.
		this.GangSelectorFamiliesDNFAppearanceMenu = new UIMenu("", "APPEARANCE", new Point());
		this.MenuPool.Add(this.GangSelectorFamiliesDNFAppearanceMenu);
		this.GangSelectorFamiliesDNFAppearanceMenu.Subtitle.Color = Color.FromArgb(173, 237, 173);
		this.GangSelectorFamiliesDNFAppearanceMenu.SetBannerType("scripts\\GangMod\\Textures\\ui_gang_families.png");
		this.GangSelectorFamiliesDNFAppearanceMenu.MouseEdgeEnabled = false;
		this.GangSelectorFamiliesDNFAppearanceMenu.ResetCursorOnOpen = false;

		// ESB appearance menu, styled with the Ballas tint and banner.
		this.GangSelectorBallasESBAppearanceMenu = new UIMenu("", "APPEARANCE", new Point());
		this.MenuPool.Add(this.GangSelectorBallasESBAppearanceMenu);
		this.GangSelectorBallasESBAppearanceMenu.Subtitle.Color = Color.FromArgb(187, 145, 255);
		this.GangSelectorBallasESBAppearanceMenu.SetBannerType("scripts\\GangMod\\Textures\\ui_gang_ballas.png");
		this.GangSelectorBallasESBAppearanceMenu.MouseEdgeEnabled = false;
		this.GangSelectorBallasESBAppearanceMenu.ResetCursorOnOpen = false;

		// OCB appearance menu, same Ballas styling.
		this.GangSelectorBallasOCBAppearanceMenu = new UIMenu("", "APPEARANCE", new Point());
		this.MenuPool.Add(this.GangSelectorBallasOCBAppearanceMenu);
		this.GangSelectorBallasOCBAppearanceMenu.Subtitle.Color = Color.FromArgb(187, 145, 255);
		this.GangSelectorBallasOCBAppearanceMenu.SetBannerType("scripts\\GangMod\\Textures\\ui_gang_ballas.png");
		this.GangSelectorBallasOCBAppearanceMenu.MouseEdgeEnabled = false;
		this.GangSelectorBallasOCBAppearanceMenu.ResetCursorOnOpen = false;

		// SRB appearance menu, same Ballas styling.
		this.GangSelectorBallasSRBAppearanceMenu = new UIMenu("", "APPEARANCE", new Point());
		this.MenuPool.Add(this.GangSelectorBallasSRBAppearanceMenu);
		this.GangSelectorBallasSRBAppearanceMenu.Subtitle.Color = Color.FromArgb(187, 145, 255);
		this.GangSelectorBallasSRBAppearanceMenu.SetBannerType("scripts\\GangMod\\Textures\\ui_gang_ballas.png");
		this.GangSelectorBallasSRBAppearanceMenu.MouseEdgeEnabled = false;
		this.GangSelectorBallasSRBAppearanceMenu.ResetCursorOnOpen = false;

		// NSV appearance menu, styled with the Vagos tint and banner.
		this.GangSelectorVagosNSVAppearanceMenu = new UIMenu("", "APPEARANCE", new Point());
		this.MenuPool.Add(this.GangSelectorVagosNSVAppearanceMenu);
		this.GangSelectorVagosNSVAppearanceMenu.Subtitle.Color = Color.FromArgb(254, 245, 150);
		this.GangSelectorVagosNSVAppearanceMenu.SetBannerType("scripts\\GangMod\\Textures\\ui_gang_vagos.png");
		this.GangSelectorVagosNSVAppearanceMenu.MouseEdgeEnabled = false;
		this.GangSelectorVagosNSVAppearanceMenu.ResetCursorOnOpen = false;

		// LSV appearance menu, same Vagos styling.
		this.GangSelectorVagosLSVAppearanceMenu = new UIMenu("", "APPEARANCE", new Point());
		this.MenuPool.Add(this.GangSelectorVagosLSVAppearanceMenu);
		this.GangSelectorVagosLSVAppearanceMenu.Subtitle.Color = Color.FromArgb(254, 245, 150);
		this.GangSelectorVagosLSVAppearanceMenu.SetBannerType("scripts\\GangMod\\Textures\\ui_gang_vagos.png");
		this.GangSelectorVagosLSVAppearanceMenu.MouseEdgeEnabled = false;
		this.GangSelectorVagosLSVAppearanceMenu.ResetCursorOnOpen = false;

		// ESV appearance menu, the last of the nine.
		this.GangSelectorVagosESVAppearanceMenu = new UIMenu("", "APPEARANCE", new Point());
		this.MenuPool.Add(this.GangSelectorVagosESVAppearanceMenu);
		this.GangSelectorVagosESVAppearanceMenu.Subtitle.Color = Color.FromArgb(254, 245, 150);
		this.GangSelectorVagosESVAppearanceMenu.SetBannerType("scripts\\GangMod\\Textures\\ui_gang_vagos.png");
		this.GangSelectorVagosESVAppearanceMenu.MouseEdgeEnabled = false;
		this.GangSelectorVagosESVAppearanceMenu.ResetCursorOnOpen = false;




		// Gang entries. Their order of insertion fixes the indexes 0, 1 and 2 that the
		// OnItemSelect switch below and CurrentPlayerGangIndex depend on.
		var cg_f_mi = new UIMenuItem("Families");
		var cg_b_mi = new UIMenuItem("Ballas");
		var cg_v_mi = new UIMenuItem("Vagos");

		// Reordering these three calls would change which index each gang gets and break the
		// mapping in the select handler.
		this.GangSelectorMainMenu.AddItem(cg_f_mi);
		this.GangSelectorMainMenu.AddItem(cg_b_mi);
		this.GangSelectorMainMenu.AddItem(cg_v_mi);

		// Binding makes choosing the item open the matching set menu. NativeUI raises OnItemSelect
		// first and then opens the child, so the handler below runs just before the set menu
		// appears.
		this.GangSelectorMainMenu.BindMenuToItem(this.GangSelectorFamiliesSetMenu, cg_f_mi);
		this.GangSelectorMainMenu.BindMenuToItem(this.GangSelectorBallasSetMenu, cg_b_mi);
		this.GangSelectorMainMenu.BindMenuToItem(this.GangSelectorVagosSetMenu, cg_v_mi);

		// Runs when a gang is chosen. It sets the preview model to the model of the gang's set at
		// index 0, which matches the set menu's highlight when that menu opens. For example,
		// choosing Ballas (index 1) loads g_m_y_ballaeast_01, the same model East Side Ballas
		// loads at index 0 in its set menu.
		this.GangSelectorMainMenu.OnItemSelect += (sender, item, index) => 
		{
			// Any index other than 0 to 2 does nothing; with three items no other index can
			// arrive.
			switch(index)
			{
				// Families: same model the Families set menu uses for its first entry.
				case 0:
					this.SetGangSelectorModel("g_m_y_famfor_01");
					// Stored only here; the set and appearance menus never change it, so it always
					// reflects the last gang chosen from this menu.
					this.CurrentPlayerGangIndex = 0;
					break;
				// Ballas: matches the Ballas set menu's index 0 model.
				case 1:
					this.SetGangSelectorModel("g_m_y_ballaeast_01");
					this.CurrentPlayerGangIndex = 1;
					break;
				// Vagos: matches the Vagos set menu's index 0 model.
				case 2:
					this.SetGangSelectorModel("g_m_y_mexgoon_01");
					this.CurrentPlayerGangIndex = 2;
					break;
			}
		};

		// On close the highlight goes back to the first gang, so the next time the menu opens it
		// starts from the top and not from the last entry used.
		this.GangSelectorMainMenu.OnMenuClose += (sender) =>
		{
			this.GangSelectorMainMenu.RefreshIndex();
		};

		// Called once after the items exist so the first item starts highlighted; RefreshIndex
		// works from the current item count.
		this.GangSelectorMainMenu.RefreshIndex();




		// Families sets; their order gives the indexes used by the OnIndexChange switch below.
		var cg_f_cgf_mi = new UIMenuItem("Chamberlain Gangster Families");
		var cg_f_caf_mi = new UIMenuItem("Carson Avenue Families");
		var cg_f_dnf_mi = new UIMenuItem("Davis Neighborhood Families");

		// Insertion order must match the case order in the index-change handler: 0 = CGF, 1 = CAF,
		// 2 = DNF.
		this.GangSelectorFamiliesSetMenu.AddItem(cg_f_cgf_mi);
		this.GangSelectorFamiliesSetMenu.AddItem(cg_f_caf_mi);
		this.GangSelectorFamiliesSetMenu.AddItem(cg_f_dnf_mi);

		// Each set opens its own appearance menu, whose lists are written for that set's clothing.
		this.GangSelectorFamiliesSetMenu.BindMenuToItem(this.GangSelectorFamiliesCGFAppearanceMenu, cg_f_cgf_mi);
		this.GangSelectorFamiliesSetMenu.BindMenuToItem(this.GangSelectorFamiliesCAFAppearanceMenu, cg_f_caf_mi);
		this.GangSelectorFamiliesSetMenu.BindMenuToItem(this.GangSelectorFamiliesDNFAppearanceMenu, cg_f_dnf_mi);

		// OnIndexChange fires as the highlight moves, not on selection, so scrolling swaps the
		// preview model at once. It does not fire when the menu opens; at that point the model
		// already matches index 0 because the main menu handler set it.
		this.GangSelectorFamiliesSetMenu.OnIndexChange += (sender, newIndex) => 
		{
			// newIndex is the highlighted item's position. Out-of-range values fall through and
			// leave the model as it is.
			switch(newIndex)
			{
				// Index 0 repeats the model the main menu loaded for Families, so moving back up
				// to the first set restores it.
				case 0:
					this.SetGangSelectorModel("g_m_y_famfor_01"); 
					break;

				// CAF model.
				case 1:
					this.SetGangSelectorModel("g_m_y_famca_01");
					break;
				
				// DNF model; scrolling down from CAF lands here.
				case 2:
					this.SetGangSelectorModel("g_m_y_famdnf_01");
					break;
			}
		};

		// Resets the highlight to CGF when backing out. The preview model is not reset here; it
		// stays on whatever set was last highlighted until a gang is chosen again from the main
		// menu.
		this.GangSelectorFamiliesSetMenu.OnMenuClose += (sender) => 
		{
			this.GangSelectorFamiliesSetMenu.RefreshIndex();
		};

		// Initial highlight on the first set, matching the model the main menu handler loads.
		this.GangSelectorFamiliesSetMenu.RefreshIndex();




		// Ballas sets, in the order the index-change switch expects: 0 = ESB, 1 = OCB, 2 = SRB.
		var cg_b_esb_mi = new UIMenuItem("East Side Ballas");
		var cg_b_ocb_mi = new UIMenuItem("Original Covenant Ballas");
		var cg_b_srb_mi = new UIMenuItem("South Rancho Ballas");

		// Changing this order also requires changing the cases in the handler below.
		this.GangSelectorBallasSetMenu.AddItem(cg_b_esb_mi);
		this.GangSelectorBallasSetMenu.AddItem(cg_b_ocb_mi);
		this.GangSelectorBallasSetMenu.AddItem(cg_b_srb_mi);

		// Each Ballas set opens its own appearance menu.
		this.GangSelectorBallasSetMenu.BindMenuToItem(this.GangSelectorBallasESBAppearanceMenu, cg_b_esb_mi);
		this.GangSelectorBallasSetMenu.BindMenuToItem(this.GangSelectorBallasOCBAppearanceMenu, cg_b_ocb_mi);
		this.GangSelectorBallasSetMenu.BindMenuToItem(this.GangSelectorBallasSRBAppearanceMenu, cg_b_srb_mi);

		// Previews the highlighted Ballas set's model while scrolling, the same way the Families
		// set menu does.
		this.GangSelectorBallasSetMenu.OnIndexChange += (sender, newIndex) => 
		{
			switch(newIndex)
			{
				// Same model the main menu loads when Ballas is chosen.
				case 0:
					this.SetGangSelectorModel("g_m_y_ballaeast_01"); 
					break;

				case 1:
					// OCB model.
					this.SetGangSelectorModel("g_m_y_ballaorig_01");
					break;
				
				case 2:
					// SRB model.
					this.SetGangSelectorModel("g_m_y_ballasout_01");
					break;
			}
		};

		// Highlight returns to ESB on close; the previewed model stays until the next gang choice.
		this.GangSelectorBallasSetMenu.OnMenuClose += (sender) => 
		{
			this.GangSelectorBallasSetMenu.RefreshIndex();
		};

		// First set highlighted initially, in step with the model loaded on gang selection.
		this.GangSelectorBallasSetMenu.RefreshIndex();




		// Vagos sets: 0 = NSV, 1 = LSV, 2 = ESV. The model suffixes do not follow this item order,
		// so check the switch below before reordering.
		var cg_v_nsv_mi = new UIMenuItem("North Side Vagos");
		var cg_v_lsv_mi = new UIMenuItem("Original LS Vagos");
		var cg_v_esv_mi = new UIMenuItem("East Side Vagos");

		// Insertion order fixes the indexes the index-change handler maps to models.
		this.GangSelectorVagosSetMenu.AddItem(cg_v_nsv_mi);
		this.GangSelectorVagosSetMenu.AddItem(cg_v_lsv_mi);
		this.GangSelectorVagosSetMenu.AddItem(cg_v_esv_mi);

		// Each Vagos set opens its own appearance menu.
		this.GangSelectorVagosSetMenu.BindMenuToItem(this.GangSelectorVagosNSVAppearanceMenu, cg_v_nsv_mi);
		this.GangSelectorVagosSetMenu.BindMenuToItem(this.GangSelectorVagosLSVAppearanceMenu, cg_v_lsv_mi);
		this.GangSelectorVagosSetMenu.BindMenuToItem(this.GangSelectorVagosESVAppearanceMenu, cg_v_esv_mi);

		// Swaps the preview model as the highlight moves among Vagos sets.
		this.GangSelectorVagosSetMenu.OnIndexChange += (sender, newIndex) => 
		{
			switch(newIndex)
			{
				case 0:
					// Index 0 repeats the model loaded when Vagos is chosen from the main menu.
					this.SetGangSelectorModel("g_m_y_mexgoon_01"); 
					break;

				case 1:
					// LSV, the second item, loads the model ending in 03.
					this.SetGangSelectorModel("g_m_y_mexgoon_03");
					break;
				
				case 2:
					// ESV, the third item, loads the model ending in 02.
					this.SetGangSelectorModel("g_m_y_mexgoon_02");
					break;
			}
		};

		// Highlight returns to NSV when the menu closes.
		this.GangSelectorVagosSetMenu.OnMenuClose += (sender) => 
		{
			this.GangSelectorVagosSetMenu.RefreshIndex();
		};

		// Initial highlight on the first Vagos set.
		this.GangSelectorVagosSetMenu.RefreshIndex();




		// Head options. The labels are just ordinal names; the handler maps the six positions to
		// six drawable/texture pairs on component slot 0.
		var cgf_cgf_head_l = new System.Collections.Generic.List<object>()
		{
			"1",
			"2",
			"3",
			"4",
			"5",
			"6"
		};

		// Torso labels in the order the torso cases expect; five entries for five cases.
		var cgf_cgf_torso_l = new System.Collections.Generic.List<object>()
		{
			"OG White Jacket",
			"OG Green Jacket",
			"OG Black Jacket",
			"White Tank Top",
			"Black Tank Top"
		};

		// Three leg options, matching cases 0 to 2 of the leg switch.
		var cgf_cgf_leg_l = new System.Collections.Generic.List<object>()
		{
			"Gray Jeans",
			"Black Jeans",
			"Blue Jeans"
		};

		// Two accessory options, both on component slot 8 with drawable 0.
		var cgf_cgf_accessory_l = new System.Collections.Generic.List<object>()
		{
			"Silver Cross Necklace",
			"Gold Cross Necklace"
		};

		// Hat list starts with "None", which the handler turns into clearing prop anchor 0 instead
		// of setting a prop.
		var cgf_cgf_hat_l = new System.Collections.Generic.List<object>()
		{
			"None",
			"Green LS Hat",
			"White LS Hat",
			"Gray LS Hat"
		};

		// Glasses list also starts with "None"; positions 1 to 4 set prop anchor 1.
		var cgf_cgf_glasses_l = new System.Collections.Generic.List<object>()
		{
			"None",
			"Dark Gray Aviatiors",
			"Green Aviators",
			"Gray Aviators",
			"Sunglasses"
		};

		// Each list item is stored in a field as it is added, because OnListChange identifies the
		// changed list by comparing against these fields and OnMenuClose resets them. Every list
		// starts at index 0.
		this.GangSelectorFamiliesCGFAppearanceMenu.AddItem(this.GangSelectorFamiliesCGFAppearanceMenuHeadListItem = new UIMenuListItem("Head", cgf_cgf_head_l, 0));
		this.GangSelectorFamiliesCGFAppearanceMenu.AddItem(this.GangSelectorFamiliesCGFAppearanceMenuTorsoListItem = new UIMenuListItem("Torso", cgf_cgf_torso_l, 0));
		this.GangSelectorFamiliesCGFAppearanceMenu.AddItem(this.GangSelectorFamiliesCGFAppearanceMenuLegListItem = new UIMenuListItem("Legs", cgf_cgf_leg_l, 0));
		this.GangSelectorFamiliesCGFAppearanceMenu.AddItem(this.GangSelectorFamiliesCGFAppearanceMenuAccessoryListItem = new UIMenuListItem("Accessory", cgf_cgf_accessory_l, 0));
		this.GangSelectorFamiliesCGFAppearanceMenu.AddItem(this.GangSelectorFamiliesCGFAppearanceMenuHatListItem = new UIMenuListItem("Hat", cgf_cgf_hat_l, 0));
		this.GangSelectorFamiliesCGFAppearanceMenu.AddItem(this.GangSelectorFamiliesCGFAppearanceMenuGlassesListItem = new UIMenuListItem("Glasses", cgf_cgf_glasses_l, 0));

		// Added after the six lists, so it sits at index 6; the select handler checks for that
		// number, and inserting another list before it would require changing the case.
		this.GangSelectorFamiliesCGFAppearanceMenu.AddItem(new UIMenuItem("Select & Continue"));




		// OnItemSelect also fires when Enter is pressed on a list item (indexes 0 to 5); only
		// index 6, the Select & Continue entry, is acted on.
		this.GangSelectorFamiliesCGFAppearanceMenu.OnItemSelect += (sender, selectedItem, index) => 
		{
			switch (index)
			{
				// 6 = number of list items added above this menu's last entry.
				case 6:
					this.LeaveGangSelectorAndStartGangMod();
					break;
			}
		};

		// Fires when a list's value is changed with left or right. Only the block whose field
		// matches listItem runs; each block passes the list position to a native call on the
		// player's current character.
		this.GangSelectorFamiliesCGFAppearanceMenu.OnListChange += (sender, listItem, newIndex) => 
		{
			// Head uses component slot 0. Positions map to (drawable, texture) as 0→(0,0),
			// 1→(0,1), 2→(0,2), 3→(1,0), 4→(1,1), 5→(1,2); for example, "5" at index 4 gives
			// drawable 1, texture 1.
			if (listItem == this.GangSelectorFamiliesCGFAppearanceMenuHeadListItem)
			{
				switch (newIndex)
				{
					// Arguments after the ped are component slot, drawable, texture and palette;
					// the palette stays 0 throughout this file.
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 2, 0);
						break;

					case 3:
						// From index 3 on, the drawable moves to 1 and the texture count starts
						// again at 0.
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 0, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 1, 0);
						break;
						
					case 5:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 2, 0);
						break;
				}
			}

			// Torso uses component slot 3. Index 3, "White Tank Top", switches to drawable 1, so
			// the two tank tops are textures 0 and 1 of that drawable.
			if (listItem == this.GangSelectorFamiliesCGFAppearanceMenuTorsoListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 2, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 0, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 1, 0);
						break;
				}
			}

			// Legs use component slot 4, all on drawable 0; the list position is the texture
			// number.
			if (listItem == this.GangSelectorFamiliesCGFAppearanceMenuLegListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 2, 0);
						break;
				}
			}

			// Accessories use component slot 8; index 1 selects texture 1 of drawable 0.
			if (listItem == this.GangSelectorFamiliesCGFAppearanceMenuAccessoryListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, 0, 1, 0);
						break;
				}
			}

			// Hats are props on anchor 0 and are set with SET_PED_PROP_INDEX rather than as
			// components.
			if (listItem == this.GangSelectorFamiliesCGFAppearanceMenuHatListItem)
			{
				switch (newIndex)
				{
					// "None" clears the anchor-0 prop instead of choosing a drawable, so moving
					// back to the start of the list removes the hat.
					case 0:
						Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 0);
						break;

					case 1:
						// Prop arguments are anchor, drawable, texture and a final 0; the three
						// hats are textures 0 to 2 of drawable 1.
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 0, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 1, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 2, 0);
						break;
				}
			}

			// Glasses are props on anchor 1.
			if (listItem == this.GangSelectorFamiliesCGFAppearanceMenuGlassesListItem)
			{
				switch (newIndex)
				{
					// Clearing anchor 1 removes only the glasses and leaves any hat on anchor 0.
					case 0:
						Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 1);
						break;

					case 1:
						// Indexes 1 to 3 are textures 0 to 2 of glasses drawable 0.
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 1, 0, 0, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 1, 0, 1, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 1, 0, 2, 0);
						break;

					case 4:
						// Index 4, "Sunglasses", moves to drawable 1, texture 0.
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 1, 1, 0, 0);
						break;
				}
			}
		};

		// Undoes every preview on close: components go back to the model defaults and all props
		// are removed. This covers every slot and anchor, including ones this menu never changed.
		this.GangSelectorFamiliesCGFAppearanceMenu.OnMenuClose += (sender) => 
		{
			// Resets every component slot on the character, not just the ones the lists touched.
			Function.Call(Hash.SET_PED_DEFAULT_COMPONENT_VARIATION, Game.Player.Character);
			// Removes hats and glasses together, matching the "None" entry each prop list shows at
			// index 0 after the reset below.
			Function.Call(Hash.CLEAR_ALL_PED_PROPS, Game.Player.Character);

			// Highlight returns to Head for the next visit.
			this.GangSelectorFamiliesCGFAppearanceMenu.RefreshIndex();
			// Puts every list back to its first entry so the lists show the same starting state
			// the next time the menu opens.
			this.GangSelectorFamiliesCGFAppearanceMenuHeadListItem.Index = 0;
			this.GangSelectorFamiliesCGFAppearanceMenuTorsoListItem.Index = 0;
			this.GangSelectorFamiliesCGFAppearanceMenuLegListItem.Index = 0;
			this.GangSelectorFamiliesCGFAppearanceMenuAccessoryListItem.Index = 0;
			this.GangSelectorFamiliesCGFAppearanceMenuHatListItem.Index = 0;
			this.GangSelectorFamiliesCGFAppearanceMenuGlassesListItem.Index = 0;
		};

		// Initial highlight on the first list item.
		this.GangSelectorFamiliesCGFAppearanceMenu.RefreshIndex();




		// CAF head options; same six-position mapping on slot 0 as the other menus.
		var cgf_caf_head_l = new System.Collections.Generic.List<object>()
		{
			"1",
			"2",
			"3",
			"4",
			"5",
			"6"
		};

		// Six torso entries, ending with a trailing comma that C# allows in collection
		// initializers; the handler covers cases 0 to 5.
		var cgf_caf_torso_l = new System.Collections.Generic.List<object>()
		{
			"Green Jacket",
			"Black Jacket",
			"White Jacket",
			"White Corkers T-Shirt",
			"The Feud T-Shirt",
			"Black Corkers T-Shirt",
		};

		// Three leg options, textures 0 to 2 of leg drawable 0.
		var cgf_caf_leg_l = new System.Collections.Generic.List<object>()
		{
			"Gray Jeans",
			"Blue Jeans",
			"Black Jeans"
		};

		// Four accessories: the watches are drawable 0 and the necklaces drawable 1 in the
		// handler.
		var cgf_caf_accessory_l = new System.Collections.Generic.List<object>()
		{
			"Gold Watch",
			"Silver Watch",
			"Gold Cross Necklace",
			"Silver Cross Necklace"
		};

		// Seven hat entries: "None", three on drawable 1 and three on drawable 2.
		var cgf_caf_hat_l = new System.Collections.Generic.List<object>()
		{
			"None",
			"Green LS Hat",
			"White LS Hat",
			"Black LS Hat",
			"Green Bandana",
			"White Bandana",
			"Black Bandana"
		};

		// Only two glasses options, so only cases 0 and 1 exist in the glasses block.
		var cgf_caf_glasses_l = new System.Collections.Generic.List<object>()
		{
			"None",
			"Sunglasses"
		};

		// Same field-per-list pattern; the OnListChange comparisons depend on these assignments.
		this.GangSelectorFamiliesCAFAppearanceMenu.AddItem(this.GangSelectorFamiliesCAFAppearanceMenuHeadListItem = new UIMenuListItem("Head", cgf_caf_head_l, 0));
		this.GangSelectorFamiliesCAFAppearanceMenu.AddItem(this.GangSelectorFamiliesCAFAppearanceMenuTorsoListItem = new UIMenuListItem("Torso", cgf_caf_torso_l, 0));
		this.GangSelectorFamiliesCAFAppearanceMenu.AddItem(this.GangSelectorFamiliesCAFAppearanceMenuLegListItem = new UIMenuListItem("Legs", cgf_caf_leg_l, 0));
		this.GangSelectorFamiliesCAFAppearanceMenu.AddItem(this.GangSelectorFamiliesCAFAppearanceMenuAccessoryListItem = new UIMenuListItem("Accessory", cgf_caf_accessory_l, 0));
		this.GangSelectorFamiliesCAFAppearanceMenu.AddItem(this.GangSelectorFamiliesCAFAppearanceMenuHatListItem = new UIMenuListItem("Hat", cgf_caf_hat_l, 0));
		this.GangSelectorFamiliesCAFAppearanceMenu.AddItem(this.GangSelectorFamiliesCAFAppearanceMenuGlassesListItem = new UIMenuListItem("Glasses", cgf_caf_glasses_l, 0));

		// Six lists precede this entry, so it is index 6.
		this.GangSelectorFamiliesCAFAppearanceMenu.AddItem(new UIMenuItem("Select & Continue"));




		// Ignores Enter on the list rows; only index 6 starts the mode.
		this.GangSelectorFamiliesCAFAppearanceMenu.OnItemSelect += (sender, selectedItem, index) => 
		{
			switch (index)
			{
				// Matches the count of list items above; keep these in sync when adding or
				// removing a list.
				case 6:
					this.LeaveGangSelectorAndStartGangMod();
					break;
			}
		};

		// Same dispatch shape as the CGF handler, with wider ranges for torso, accessory and hat.
		this.GangSelectorFamiliesCAFAppearanceMenu.OnListChange += (sender, listItem, newIndex) => 
		{
			if (listItem == this.GangSelectorFamiliesCAFAppearanceMenuHeadListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 2, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 0, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 1, 0);
						break;
						
					case 5:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 2, 0);
						break;
				}
			}

			// Torso on slot 3: indexes 0 to 2 are drawable 0 and 3 to 5 are drawable 1, each with
			// textures 0 to 2.
			if (listItem == this.GangSelectorFamiliesCAFAppearanceMenuTorsoListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 2, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 0, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 1, 0);
						break;

					// Index 5, "Black Corkers T-Shirt", is drawable 1, texture 2.
					case 5:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 2, 0);
						break;
				}
			}

			if (listItem == this.GangSelectorFamiliesCAFAppearanceMenuLegListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 2, 0);
						break;
				}
			}

			// Accessory slot 8: index 2 ("Gold Cross Necklace") moves to drawable 1, texture 0.
			if (listItem == this.GangSelectorFamiliesCAFAppearanceMenuAccessoryListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, 0, 1, 0);
						break;

					// Start of the necklace drawable.
					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, 1, 0, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, 1, 1, 0);
						break;
				}
			}

			// Hat anchor 0 with two drawables: indexes 1 to 3 are drawable 1 and indexes 4 to 6
			// (bandanas) are drawable 2.
			if (listItem == this.GangSelectorFamiliesCAFAppearanceMenuHatListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 0, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 1, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 2, 0);
						break;

					// Index 4, "Green Bandana", gives drawable 2, texture 0.
					case 4:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 2, 0, 0);
						break;

					case 5:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 2, 1, 0);
						break;

					case 6:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 2, 2, 0);
						break;
				}
			}

			// Glasses anchor 1: "None" clears it, "Sunglasses" is drawable 0, texture 0.
			if (listItem == this.GangSelectorFamiliesCAFAppearanceMenuGlassesListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 1);
						break;

					case 1:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 1, 0, 0, 0);
						break;
				}
			}
		};

		// Same full reset as the other appearance menus when backing out to the set menu.
		this.GangSelectorFamiliesCAFAppearanceMenu.OnMenuClose += (sender) => 
		{
			Function.Call(Hash.SET_PED_DEFAULT_COMPONENT_VARIATION, Game.Player.Character);
			Function.Call(Hash.CLEAR_ALL_PED_PROPS, Game.Player.Character);

			// Highlight back to the first list.
			this.GangSelectorFamiliesCAFAppearanceMenu.RefreshIndex();
			// Every list goes back to index 0, matching the reset look.
			this.GangSelectorFamiliesCAFAppearanceMenuHeadListItem.Index = 0;
			this.GangSelectorFamiliesCAFAppearanceMenuTorsoListItem.Index = 0;
			this.GangSelectorFamiliesCAFAppearanceMenuLegListItem.Index = 0;
			this.GangSelectorFamiliesCAFAppearanceMenuAccessoryListItem.Index = 0;
			this.GangSelectorFamiliesCAFAppearanceMenuHatListItem.Index = 0;
			this.GangSelectorFamiliesCAFAppearanceMenuGlassesListItem.Index = 0;
		};

		// Initial highlight.
		this.GangSelectorFamiliesCAFAppearanceMenu.RefreshIndex();




		// DNF head options, same slot-0 mapping.
		var cgf_dnf_head_l = new System.Collections.Generic.List<object>()
		{
			"1",
			"2",
			"3",
			"4",
			"5",
			"6"
		};

		// Six torso entries: plaids are drawable 0 and jerseys drawable 1 in the handler.
		var cgf_dnf_torso_l = new System.Collections.Generic.List<object>()
		{
			"Green Plaid",
			"Green & White Plaid",
			"Green Striped Plaid",
			"Black Jersey",
			"Grey Jersey",
			"White Jersey"
		};

		// Six leg entries: jeans on drawable 0 and shorts on drawable 1.
		var cgf_dnf_leg_l = new System.Collections.Generic.List<object>()
		{
			"Dark Blue Jeans",
			"Black Jeans",
			"Light Blue Jeans",
			"Khaki Shorts",
			"Gray Shorts",
			"Green Shorts"
		};

		// Seven hat entries: "None", then two drawables with three textures each.
		var cgf_dnf_hat_l = new System.Collections.Generic.List<object>()
		{
			"None",
			"Black Feud Hat",
			"Green LS Hat",
			"Gray LS Hat",
			"Black Beanie",
			"Green Beanie",
			"White Beanie"
		};

		// Two glasses options.
		var cgf_dnf_glasses_l = new System.Collections.Generic.List<object>()
		{
			"None",
			"Sunglasses"
		};

		// DNF has no accessory list, so five list items come before the last entry and every index
		// after Legs is one lower than in the CGF menu.
		this.GangSelectorFamiliesDNFAppearanceMenu.AddItem(this.GangSelectorFamiliesDNFAppearanceMenuHeadListItem = new UIMenuListItem("Head", cgf_dnf_head_l, 0));
		this.GangSelectorFamiliesDNFAppearanceMenu.AddItem(this.GangSelectorFamiliesDNFAppearanceMenuTorsoListItem = new UIMenuListItem("Torso", cgf_dnf_torso_l, 0));
		this.GangSelectorFamiliesDNFAppearanceMenu.AddItem(this.GangSelectorFamiliesDNFAppearanceMenuLegListItem = new UIMenuListItem("Legs", cgf_dnf_leg_l, 0));
		this.GangSelectorFamiliesDNFAppearanceMenu.AddItem(this.GangSelectorFamiliesDNFAppearanceMenuHatListItem = new UIMenuListItem("Hat", cgf_dnf_hat_l, 0));
		this.GangSelectorFamiliesDNFAppearanceMenu.AddItem(this.GangSelectorFamiliesDNFAppearanceMenuGlassesListItem = new UIMenuListItem("Glasses", cgf_dnf_glasses_l, 0));

		// With five lists above it, this entry's index is 5.
		this.GangSelectorFamiliesDNFAppearanceMenu.AddItem(new UIMenuItem("Select & Continue"));




		// Only index 5 is handled.
		this.GangSelectorFamiliesDNFAppearanceMenu.OnItemSelect += (sender, selectedItem, index) => 
		{
			switch (index)
			{
				// Five, not six, because this menu has no accessory list.
				case 5:
					this.LeaveGangSelectorAndStartGangMod();
					break;
			}
		};

		// Same dispatch as the other appearance menus, without an accessory block.
		this.GangSelectorFamiliesDNFAppearanceMenu.OnListChange += (sender, listItem, newIndex) => 
		{
			if (listItem == this.GangSelectorFamiliesDNFAppearanceMenuHeadListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 2, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 0, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 1, 0);
						break;
						
					case 5:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 2, 0);
						break;
				}
			}

			if (listItem == this.GangSelectorFamiliesDNFAppearanceMenuTorsoListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 2, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 0, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 1, 0);
						break;

					case 5:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 2, 0);
						break;
				}
			}

			// Legs on slot 4 cover two drawables here: index 3, "Khaki Shorts", gives drawable 1,
			// texture 0.
			if (listItem == this.GangSelectorFamiliesDNFAppearanceMenuLegListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 2, 0);
						break;

					// Start of the shorts drawable.
					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 1, 0, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 1, 1, 0);
						break;

					case 5:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 1, 2, 0);
						break;
				}
			}

			// Hats: indexes 1 to 3 are drawable 1 and the beanies at 4 to 6 are drawable 2.
			if (listItem == this.GangSelectorFamiliesDNFAppearanceMenuHatListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 0, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 1, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 2, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 2, 0, 0);
						break;

					case 5:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 2, 1, 0);
						break;

					case 6:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 2, 2, 0);
						break;
				}
			}

			// Glasses: clear anchor 1 or set drawable 0, texture 0.
			if (listItem == this.GangSelectorFamiliesDNFAppearanceMenuGlassesListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 1);
						break;

					case 1:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 1, 0, 0, 0);
						break;
				}
			}
		};

		// Resets components and props on close, like the other appearance menus.
		this.GangSelectorFamiliesDNFAppearanceMenu.OnMenuClose += (sender) => 
		{
			Function.Call(Hash.SET_PED_DEFAULT_COMPONENT_VARIATION, Game.Player.Character);
			Function.Call(Hash.CLEAR_ALL_PED_PROPS, Game.Player.Character);

			this.GangSelectorFamiliesDNFAppearanceMenu.RefreshIndex();
			this.GangSelectorFamiliesDNFAppearanceMenuHeadListItem.Index = 0;
			this.GangSelectorFamiliesDNFAppearanceMenuTorsoListItem.Index = 0;
			// No accessory field exists for DNF, so only five indexes are reset.
			this.GangSelectorFamiliesDNFAppearanceMenuLegListItem.Index = 0;
			this.GangSelectorFamiliesDNFAppearanceMenuHatListItem.Index = 0;
			this.GangSelectorFamiliesDNFAppearanceMenuGlassesListItem.Index = 0;
		};

		// Initial highlight.
		this.GangSelectorFamiliesDNFAppearanceMenu.RefreshIndex();
		



		// ESB head options, same slot-0 mapping.
		var cgb_esb_head_l = new System.Collections.Generic.List<object>()
		{
			"1",
			"2",
			"3",
			"4",
			"5",
			"6"
		};

		// Eight torso entries, the longest torso list; the handler reaches drawable 2 for the tank
		// tops.
		var cgb_esb_torso_l = new System.Collections.Generic.List<object>()
		{
			"Purple & White Striped T-Shirt",
			"Purple & Striped T-Shirt",
			"Purple & Black Striped T-Shirt",
			"Panic Home Jersey",
			"Panic Away Jersey",
			"Panic Alternative Jersey",
			"White Tank Top",
			"Black Tank Top"
		};

		// Four leg entries: jeans on drawable 0, shorts on drawable 1.
		var cgb_esb_leg_l = new System.Collections.Generic.List<object>()
		{
			"Dark Jeans",
			"Light Jeans",
			"Light Blue Shorts",
			"Black Shorts"
		};

		// Seven hat entries: bandanas on drawable 1, hats on drawable 2.
		var cgb_esb_hat_l = new System.Collections.Generic.List<object>()
		{
			"None",
			"Purple Bandana",
			"White Bandana",
			"Black Bandana",
			"Purple Panic Hat",
			"White Panic Hat",
			"Black Panic Hat"
		};

		// Two glasses options.
		var cgb_esb_glasses_l = new System.Collections.Generic.List<object>()
		{
			"None",
			"Sunglasses"
		};

		// Five list items, no accessory, so the last entry lands at index 5.
		this.GangSelectorBallasESBAppearanceMenu.AddItem(this.GangSelectorBallasESBAppearanceMenuHeadListItem = new UIMenuListItem("Head", cgb_esb_head_l, 0));
		this.GangSelectorBallasESBAppearanceMenu.AddItem(this.GangSelectorBallasESBAppearanceMenuTorsoListItem = new UIMenuListItem("Torso", cgb_esb_torso_l, 0));
		this.GangSelectorBallasESBAppearanceMenu.AddItem(this.GangSelectorBallasESBAppearanceMenuLegListItem = new UIMenuListItem("Legs", cgb_esb_leg_l, 0));
		this.GangSelectorBallasESBAppearanceMenu.AddItem(this.GangSelectorBallasESBAppearanceMenuHatListItem = new UIMenuListItem("Hat", cgb_esb_hat_l, 0));
		this.GangSelectorBallasESBAppearanceMenu.AddItem(this.GangSelectorBallasESBAppearanceMenuGlassesListItem = new UIMenuListItem("Glasses", cgb_esb_glasses_l, 0));

		// Index 5 in this menu.
		this.GangSelectorBallasESBAppearanceMenu.AddItem(new UIMenuItem("Select & Continue"));




		// Only the Select & Continue index triggers the hand-off.
		this.GangSelectorBallasESBAppearanceMenu.OnItemSelect += (sender, selectedItem, index) => 
		{
			switch (index)
			{
				// Equals the five list items above the last entry.
				case 5:
					this.LeaveGangSelectorAndStartGangMod();
					break;
			}
		};

		// Same per-list dispatch; the torso block here has eight cases.
		this.GangSelectorBallasESBAppearanceMenu.OnListChange += (sender, listItem, newIndex) => 
		{
			if (listItem == this.GangSelectorBallasESBAppearanceMenuHeadListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 2, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 0, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 1, 0);
						break;
						
					case 5:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 2, 0);
						break;
				}
			}

			// Torso on slot 3 spans three drawables: indexes 0–2 are drawable 0, 3–5 drawable 1,
			// 6–7 drawable 2.
			if (listItem == this.GangSelectorBallasESBAppearanceMenuTorsoListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 2, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 0, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 1, 0);
						break;

					case 5:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 2, 0);
						break;

					// Index 6, "White Tank Top", gives drawable 2, texture 0.
					case 6:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 2, 0, 0);
						break;

					case 7:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 2, 1, 0);
						break;
				}
			}

			// Legs use only textures 0 and 1 per drawable: indexes 0–1 are drawable 0 and 2–3
			// drawable 1.
			if (listItem == this.GangSelectorBallasESBAppearanceMenuLegListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 1, 0);
						break;

					// Index 2, "Light Blue Shorts", is drawable 1, texture 0, not drawable 0,
					// texture 2.
					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 1, 0, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 1, 1, 0);
						break;
				}
			}

			// Hat anchor 0, bandanas on drawable 1 and hats on drawable 2.
			if (listItem == this.GangSelectorBallasESBAppearanceMenuHatListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 0, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 1, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 2, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 2, 0, 0);
						break;

					case 5:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 2, 1, 0);
						break;

					case 6:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 2, 2, 0);
						break;
				}
			}

			// Glasses: clear or drawable 0, texture 0.
			if (listItem == this.GangSelectorBallasESBAppearanceMenuGlassesListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 1);
						break;

					case 1:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 1, 0, 0, 0);
						break;
				}
			}
		};

		// Full reset on close.
		this.GangSelectorBallasESBAppearanceMenu.OnMenuClose += (sender) => 
		{
			Function.Call(Hash.SET_PED_DEFAULT_COMPONENT_VARIATION, Game.Player.Character);
			Function.Call(Hash.CLEAR_ALL_PED_PROPS, Game.Player.Character);

			// Highlight and all five lists return to their first entries.
			this.GangSelectorBallasESBAppearanceMenu.RefreshIndex();
			this.GangSelectorBallasESBAppearanceMenuHeadListItem.Index = 0;
			this.GangSelectorBallasESBAppearanceMenuTorsoListItem.Index = 0;
			this.GangSelectorBallasESBAppearanceMenuLegListItem.Index = 0;
			this.GangSelectorBallasESBAppearanceMenuHatListItem.Index = 0;
			this.GangSelectorBallasESBAppearanceMenuGlassesListItem.Index = 0;
		};

		// Initial highlight.
		this.GangSelectorBallasESBAppearanceMenu.RefreshIndex();
		



		// OCB head options, same slot-0 mapping.
		var cgb_ocb_head_l = new System.Collections.Generic.List<object>()
		{
			"1",
			"2",
			"3",
			"4",
			"5",
			"6"
		};

		// Seven torso entries; the last one uses texture 3 of drawable 1.
		var cgb_ocb_torso_l = new System.Collections.Generic.List<object>()
		{
			"Purple Jacket",
			"Black Jacket",
			"White Jacket",
			"LSB T-Shirt",
			"Boars T-Shirt",
			"SA T-Shirt",
			"Boars Logo T-Shirt"
		};

		// Three leg entries, textures 0 to 2 of drawable 0.
		var cgb_ocb_leg_l = new System.Collections.Generic.List<object>()
		{
			"Light Blue Jeans",
			"Dark Jeans",
			"Dark Blue Jeans"
		};

		// Two accessories on slot 8, drawable 0.
		var cgb_ocb_accessory_l = new System.Collections.Generic.List<object>()
		{
			"Gold Cross Necklace",
			"Silver Cross Necklace"
		};

		// Seven hat entries: three on drawable 1 and three bandanas on drawable 2.
		var cgb_ocb_hat_l = new System.Collections.Generic.List<object>()
		{
			"None",
			"Purple Boars Hat",
			"SA Hat",
			"Black Boars Hat",
			"Purple Bandana",
			"White Bandana",
			"Black Bandana"
		};

		// Two glasses options.
		var cgb_ocb_glasses_l = new System.Collections.Generic.List<object>()
		{
			"None",
			"Sunglasses"
		};

		// Six list items, accessory included, so the last entry is index 6.
		this.GangSelectorBallasOCBAppearanceMenu.AddItem(this.GangSelectorBallasOCBAppearanceMenuHeadListItem = new UIMenuListItem("Head", cgb_ocb_head_l, 0));
		this.GangSelectorBallasOCBAppearanceMenu.AddItem(this.GangSelectorBallasOCBAppearanceMenuTorsoListItem = new UIMenuListItem("Torso", cgb_ocb_torso_l, 0));
		this.GangSelectorBallasOCBAppearanceMenu.AddItem(this.GangSelectorBallasOCBAppearanceMenuLegListItem = new UIMenuListItem("Legs", cgb_ocb_leg_l, 0));
		this.GangSelectorBallasOCBAppearanceMenu.AddItem(this.GangSelectorBallasOCBAppearanceMenuAccessoryListItem = new UIMenuListItem("Accessory", cgb_ocb_accessory_l, 0));
		this.GangSelectorBallasOCBAppearanceMenu.AddItem(this.GangSelectorBallasOCBAppearanceMenuHatListItem = new UIMenuListItem("Hat", cgb_ocb_hat_l, 0));
		this.GangSelectorBallasOCBAppearanceMenu.AddItem(this.GangSelectorBallasOCBAppearanceMenuGlassesListItem = new UIMenuListItem("Glasses", cgb_ocb_glasses_l, 0));

		// Index 6 in this menu.
		this.GangSelectorBallasOCBAppearanceMenu.AddItem(new UIMenuItem("Select & Continue"));




		// Only index 6 is handled.
		this.GangSelectorBallasOCBAppearanceMenu.OnItemSelect += (sender, selectedItem, index) => 
		{
			switch (index)
			{
				// Six lists come before the last entry.
				case 6:
					this.LeaveGangSelectorAndStartGangMod();
					break;
			}
		};

		// Same dispatch as the other six-list menus.
		this.GangSelectorBallasOCBAppearanceMenu.OnListChange += (sender, listItem, newIndex) => 
		{
			if (listItem == this.GangSelectorBallasOCBAppearanceMenuHeadListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 2, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 0, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 1, 0);
						break;
						
					case 5:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 2, 0);
						break;
				}
			}

			// Torso: indexes 3 to 6 all sit on drawable 1, with textures 0 to 3.
			if (listItem == this.GangSelectorBallasOCBAppearanceMenuTorsoListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 2, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 0, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 1, 0);
						break;

					case 5:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 2, 0);
						break;

					// Index 6, "Boars Logo T-Shirt", gives drawable 1, texture 3, the only texture
					// 3 used in this file.
					case 6:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 3, 0);
						break;
				}
			}

			// Legs: textures 0 to 2 of drawable 0.
			if (listItem == this.GangSelectorBallasOCBAppearanceMenuLegListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 2, 0);
						break;
				}
			}

			// Accessories: textures 0 and 1 of drawable 0 on slot 8.
			if (listItem == this.GangSelectorBallasOCBAppearanceMenuAccessoryListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, 0, 1, 0);
						break;
				}
			}

			// Hats: drawable 1 for indexes 1–3, drawable 2 for 4–6.
			if (listItem == this.GangSelectorBallasOCBAppearanceMenuHatListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 0, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 1, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 2, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 2, 0, 0);
						break;

					case 5:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 2, 1, 0);
						break;

					case 6:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 2, 2, 0);
						break;
				}
			}

			// Glasses: clear anchor 1 or set drawable 0, texture 0.
			if (listItem == this.GangSelectorBallasOCBAppearanceMenuGlassesListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 1);
						break;

					case 1:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 1, 0, 0, 0);
						break;
				}
			}
		};

		// Full reset on close.
		this.GangSelectorBallasOCBAppearanceMenu.OnMenuClose += (sender) => 
		{
			Function.Call(Hash.SET_PED_DEFAULT_COMPONENT_VARIATION, Game.Player.Character);
			Function.Call(Hash.CLEAR_ALL_PED_PROPS, Game.Player.Character);

			// Highlight and all six lists return to their first entries.
			this.GangSelectorBallasOCBAppearanceMenu.RefreshIndex();
			this.GangSelectorBallasOCBAppearanceMenuHeadListItem.Index = 0;
			this.GangSelectorBallasOCBAppearanceMenuTorsoListItem.Index = 0;
			this.GangSelectorBallasOCBAppearanceMenuLegListItem.Index = 0;
			this.GangSelectorBallasOCBAppearanceMenuAccessoryListItem.Index = 0;
			this.GangSelectorBallasOCBAppearanceMenuHatListItem.Index = 0;
			this.GangSelectorBallasOCBAppearanceMenuGlassesListItem.Index = 0;
		};

		// Initial highlight.
		this.GangSelectorBallasOCBAppearanceMenu.RefreshIndex();




		// SRB head options, same slot-0 mapping.
		var cgb_srb_head_l = new System.Collections.Generic.List<object>()
		{
			"1",
			"2",
			"3",
			"4",
			"5",
			"6"
		};

		// Hair list, only in this menu; its positions drive component slot 2 in the handler.
		var cgb_srb_hair_l = new System.Collections.Generic.List<object>()
		{
			"Purple Hair Bandana",
			"Black Hair Bandana",
			"White Hair Bandana",
			"None"
		};

		// Six torso entries: hoodies on drawable 0 and sleeveless tops on drawable 1.
		var cgb_srb_torso_l = new System.Collections.Generic.List<object>()
		{
			"Gray Hoodie",
			"Purple Hoodie",
			"White Hoodie",
			"Black Sleeveless",
			"White Sleeveless",
			"Purple Sleeveless"
		};

		// Six leg entries: jeans on drawable 0 and shorts on drawable 1.
		var cgb_srb_leg_l = new System.Collections.Generic.List<object>()
		{
			"Blue Jeans",
			"Gray Jeans",
			"Black Jeans",
			"Khaki Shorts",
			"White Shorts",
			"Gray Shorts"
		};

		// Six accessories spread over three drawables, two textures each.
		var cgb_srb_accessory_l = new System.Collections.Generic.List<object>()
		{
			"Gold Watch",
			"Silver Watch",
			"Gold Cross Necklace",
			"Silver Cross Necklace",
			"Silver Necklace",
			"Gold Necklace"
		};

		// Four hat entries: "None" and three beanies on drawable 1.
		var cgb_srb_hat_l = new System.Collections.Generic.List<object>()
		{
			"None",
			"Black Beanie",
			"Purple Beanie",
			"White Beanie"
		};

		// Four glasses entries: "None" and three shades on drawable 0.
		var cgb_srb_glasses_l = new System.Collections.Generic.List<object>()
		{
			"None",
			"Black Shades",
			"Purple Shades",
			"White Shades"
		};

		// Seven list items, the most of any appearance menu, so the last entry is index 7.
		this.GangSelectorBallasSRBAppearanceMenu.AddItem(this.GangSelectorBallasSRBAppearanceMenuHeadListItem = new UIMenuListItem("Head", cgb_srb_head_l, 0));
		// Hair sits second, which moves every later list down one position compared with the other
		// menus.
		this.GangSelectorBallasSRBAppearanceMenu.AddItem(this.GangSelectorBallasSRBAppearanceMenuHairListItem = new UIMenuListItem("Hair", cgb_srb_hair_l, 0));
		this.GangSelectorBallasSRBAppearanceMenu.AddItem(this.GangSelectorBallasSRBAppearanceMenuTorsoListItem = new UIMenuListItem("Torso", cgb_srb_torso_l, 0));
		this.GangSelectorBallasSRBAppearanceMenu.AddItem(this.GangSelectorBallasSRBAppearanceMenuLegListItem = new UIMenuListItem("Legs", cgb_srb_leg_l, 0));
		this.GangSelectorBallasSRBAppearanceMenu.AddItem(this.GangSelectorBallasSRBAppearanceMenuAccessoryListItem = new UIMenuListItem("Accessory", cgb_srb_accessory_l, 0));
		this.GangSelectorBallasSRBAppearanceMenu.AddItem(this.GangSelectorBallasSRBAppearanceMenuHatListItem = new UIMenuListItem("Hat", cgb_srb_hat_l, 0));
		this.GangSelectorBallasSRBAppearanceMenu.AddItem(this.GangSelectorBallasSRBAppearanceMenuGlassesListItem = new UIMenuListItem("Glasses", cgb_srb_glasses_l, 0));

		// Index 7 in this menu.
		this.GangSelectorBallasSRBAppearanceMenu.AddItem(new UIMenuItem("Select & Continue"));




		// Only index 7 starts the mode.
		this.GangSelectorBallasSRBAppearanceMenu.OnItemSelect += (sender, selectedItem, index) => 
		{
			switch (index)
			{
				// Seven lists precede the last entry.
				case 7:
					this.LeaveGangSelectorAndStartGangMod();
					break;
			}
		};

		// Same dispatch, plus a hair block for component slot 2.
		this.GangSelectorBallasSRBAppearanceMenu.OnListChange += (sender, listItem, newIndex) => 
		{
			if (listItem == this.GangSelectorBallasSRBAppearanceMenuHeadListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 2, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 0, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 1, 0);
						break;
						
					case 5:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 2, 0);
						break;
				}
			}

			// Hair on slot 2: indexes 0–2 are textures 0–2 of drawable 0.
			if (listItem == this.GangSelectorBallasSRBAppearanceMenuHairListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 2, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 2, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 2, 0, 2, 0);
						break;

					// Index 3, "None", sets drawable 1, texture 0 and does not clear anything; a
					// component slot is always set to some drawable.
					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 2, 1, 0, 0);
						break;
				}
			}

			// Torso: textures 0–2 of drawable 0, then of drawable 1.
			if (listItem == this.GangSelectorBallasSRBAppearanceMenuTorsoListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 2, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 0, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 1, 0);
						break;

					case 5:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 2, 0);
						break;
				}
			}

			// Legs: same two-drawable layout as the torso.
			if (listItem == this.GangSelectorBallasSRBAppearanceMenuLegListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 2, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 1, 0, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 1, 1, 0);
						break;

					case 5:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 1, 2, 0);
						break;
				}
			}

			// Accessory slot 8 over three drawables: 0–1 on drawable 0, 2–3 on drawable 1, 4–5 on
			// drawable 2.
			if (listItem == this.GangSelectorBallasSRBAppearanceMenuAccessoryListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, 1, 0, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, 1, 1, 0);
						break;

					// Index 4, "Silver Necklace", gives drawable 2, texture 0.
					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, 2, 0, 0);
						break;

					case 5:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, 2, 1, 0);
						break;
				}
			}

			// Hats: clear, or textures 0–2 of drawable 1.
			if (listItem == this.GangSelectorBallasSRBAppearanceMenuHatListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 0, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 1, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 2, 0);
						break;
				}
			}

			// Glasses: clear, or textures 0–2 of drawable 0.
			if (listItem == this.GangSelectorBallasSRBAppearanceMenuGlassesListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 1);
						break;

					case 1:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 1, 0, 0, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 1, 0, 1, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 1, 0, 2, 0);
						break;
				}
			}
		};

		// Full reset on close.
		this.GangSelectorBallasSRBAppearanceMenu.OnMenuClose += (sender) => 
		{
			Function.Call(Hash.SET_PED_DEFAULT_COMPONENT_VARIATION, Game.Player.Character);
			Function.Call(Hash.CLEAR_ALL_PED_PROPS, Game.Player.Character);

			this.GangSelectorBallasSRBAppearanceMenu.RefreshIndex();
			this.GangSelectorBallasSRBAppearanceMenuHeadListItem.Index = 0;
			// The hair list is reset too, so all seven lists are back at index 0.
			this.GangSelectorBallasSRBAppearanceMenuHairListItem.Index = 0;
			this.GangSelectorBallasSRBAppearanceMenuTorsoListItem.Index = 0;
			this.GangSelectorBallasSRBAppearanceMenuLegListItem.Index = 0;
			this.GangSelectorBallasSRBAppearanceMenuAccessoryListItem.Index = 0;
			this.GangSelectorBallasSRBAppearanceMenuHatListItem.Index = 0;
			this.GangSelectorBallasSRBAppearanceMenuGlassesListItem.Index = 0;
		};

		// Initial highlight.
		this.GangSelectorBallasSRBAppearanceMenu.RefreshIndex();




		// NSV head options, same slot-0 mapping.
		var cgv_nsv_head_l = new System.Collections.Generic.List<object>()
		{
			"1",
			"2",
			"3",
			"4",
			"5",
			"6"
		};

		// Six torso entries: sleeveless tops on drawable 0 and plaids on drawable 1.
		var cgv_nsv_torso_l = new System.Collections.Generic.List<object>()
		{
			"Black Sleeveless",
			"White Sleeveless",
			"Yellow Sleeveless",
			"Blue Plaid",
			"Black Plaid",
			"Gray Striped Plaid"
		};

		// Six leg entries: jeans on drawable 0 and shorts on drawable 1.
		var cgv_nsv_leg_l = new System.Collections.Generic.List<object>()
		{
			"Blue Jeans",
			"Gray Jeans",
			"Black Jeans",
			"Black Shorts",
			"White Shorts",
			"Yellow Green Shorts"
		};

		// Five accessory entries; the last one, "None", still maps to a drawable in the handler.
		var cgv_nsv_accessory_l = new System.Collections.Generic.List<object>()
		{
			"Silver Necklace",
			"Gold Necklace",
			"Gold Cross Necklace",
			"Silver Cross Necklace",
			"None"
		};

		// Four hat entries: "None" and three bandanas on drawable 1.
		var cgv_nsv_hat_l = new System.Collections.Generic.List<object>()
		{
			"None",
			"Yellow Bandana",
			"Black Bandana",
			"White Bandana"
		};

		// Two glasses entries, with a trailing comma the initializer allows.
		var cgv_nsv_glasses_l = new System.Collections.Generic.List<object>()
		{
			"None",
			"Sunglasses",
		};

		// Six list items, so the last entry is index 6.
		this.GangSelectorVagosNSVAppearanceMenu.AddItem(this.GangSelectorVagosNSVAppearanceMenuHeadListItem = new UIMenuListItem("Head", cgv_nsv_head_l, 0));
		this.GangSelectorVagosNSVAppearanceMenu.AddItem(this.GangSelectorVagosNSVAppearanceMenuTorsoListItem = new UIMenuListItem("Torso", cgv_nsv_torso_l, 0));
		this.GangSelectorVagosNSVAppearanceMenu.AddItem(this.GangSelectorVagosNSVAppearanceMenuLegListItem = new UIMenuListItem("Legs", cgv_nsv_leg_l, 0));
		this.GangSelectorVagosNSVAppearanceMenu.AddItem(this.GangSelectorVagosNSVAppearanceMenuAccessoryListItem = new UIMenuListItem("Accessory", cgv_nsv_accessory_l, 0));
		this.GangSelectorVagosNSVAppearanceMenu.AddItem(this.GangSelectorVagosNSVAppearanceMenuHatListItem = new UIMenuListItem("Hat", cgv_nsv_hat_l, 0));
		this.GangSelectorVagosNSVAppearanceMenu.AddItem(this.GangSelectorVagosNSVAppearanceMenuGlassesListItem = new UIMenuListItem("Glasses", cgv_nsv_glasses_l, 0));

		// Index 6 in this menu.
		this.GangSelectorVagosNSVAppearanceMenu.AddItem(new UIMenuItem("Select & Continue"));




		// Only index 6 is handled.
		this.GangSelectorVagosNSVAppearanceMenu.OnItemSelect += (sender, selectedItem, index) => 
		{
			switch (index)
			{
				// Six lists precede the last entry.
				case 6:
					this.LeaveGangSelectorAndStartGangMod();
					break;
			}
		};

		// Same dispatch as the other six-list menus.
		this.GangSelectorVagosNSVAppearanceMenu.OnListChange += (sender, listItem, newIndex) => 
		{
			if (listItem == this.GangSelectorVagosNSVAppearanceMenuHeadListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 2, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 0, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 1, 0);
						break;
						
					case 5:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 2, 0);
						break;
				}
			}

			// Torso: textures 0–2 of drawable 0, then of drawable 1.
			if (listItem == this.GangSelectorVagosNSVAppearanceMenuTorsoListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 2, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 0, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 1, 0);
						break;

					case 5:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 2, 0);
						break;
				}
			}

			// Legs: textures 0–2 of drawable 0, then of drawable 1.
			if (listItem == this.GangSelectorVagosNSVAppearanceMenuLegListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 2, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 1, 0, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 1, 1, 0);
						break;

					case 5:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 1, 2, 0);
						break;
				}
			}

			// Accessories on slot 8: 0–1 drawable 0, 2–3 drawable 1, 4 drawable 2.
			if (listItem == this.GangSelectorVagosNSVAppearanceMenuAccessoryListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, 1, 0, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, 1, 1, 0);
						break;

					// Index 4, "None", sets drawable 2, texture 0 and does not clear the slot.
					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, 2, 0, 0);
						break;
				}
			}

			// Hats: clear, or textures 0–2 of drawable 1.
			if (listItem == this.GangSelectorVagosNSVAppearanceMenuHatListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 0, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 1, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 2, 0);
						break;
				}
			}

			// Glasses: clear, or drawable 0, texture 0.
			if (listItem == this.GangSelectorVagosNSVAppearanceMenuGlassesListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 1);
						break;

					case 1:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 1, 0, 0, 0);
						break;
				}
			}
		};

		// Full reset on close.
		this.GangSelectorVagosNSVAppearanceMenu.OnMenuClose += (sender) => 
		{
			Function.Call(Hash.SET_PED_DEFAULT_COMPONENT_VARIATION, Game.Player.Character);
			Function.Call(Hash.CLEAR_ALL_PED_PROPS, Game.Player.Character);

			// Highlight and all six lists return to their first entries.
			this.GangSelectorVagosNSVAppearanceMenu.RefreshIndex();
			this.GangSelectorVagosNSVAppearanceMenuHeadListItem.Index = 0;
			this.GangSelectorVagosNSVAppearanceMenuTorsoListItem.Index = 0;
			this.GangSelectorVagosNSVAppearanceMenuLegListItem.Index = 0;
			this.GangSelectorVagosNSVAppearanceMenuAccessoryListItem.Index = 0;
			this.GangSelectorVagosNSVAppearanceMenuHatListItem.Index = 0;
			this.GangSelectorVagosNSVAppearanceMenuGlassesListItem.Index = 0;
		};

		// Initial highlight.
		this.GangSelectorVagosNSVAppearanceMenu.RefreshIndex();




		// LSV head options, same slot-0 mapping.
		var cgv_lsv_head_l = new System.Collections.Generic.List<object>()
		{
			"1",
			"2",
			"3",
			"4",
			"5",
			"6"
		};

		// Five torso entries: two tank tops on drawable 0, three jackets on drawable 1.
		var cgv_lsv_torso_l = new System.Collections.Generic.List<object>()
		{
			"White Tank Top",
			"Black Tank Top",
			"Black Jacket",
			"Khaki Jacket",
			"Yellow Jacket"
		};

		// Three leg entries, textures 0–2 of drawable 0.
		var cgv_lsv_leg_l = new System.Collections.Generic.List<object>()
		{
			"Blue Jeans",
			"Black Jeans",
			"Dark Blue Jeans"
		};

		// Two accessory entries, textures 0 and 1 of drawable 0.
		var cgv_lsv_accessory_l = new System.Collections.Generic.List<object>()
		{
			"Silver Necklace",
			"Gold Necklace",
		};

		// Four hat entries; unlike the other menus, the handler puts these hats on prop drawable
		// 0.
		var cgv_lsv_hat_l = new System.Collections.Generic.List<object>()
		{
			"None",
			"Yellow Hat",
			"White Hat",
			"Black Hat"
		};

		// Five glasses entries: three aviators on drawable 0 and sunglasses on drawable 1.
		var cgv_lsv_glasses_l = new System.Collections.Generic.List<object>()
		{
			"None",
			"Black Aviators",
			"Yellow Aviators",
			"Silver Aviators",
			"Sunglasses"
		};

		// Six list items, so the last entry is index 6.
		this.GangSelectorVagosLSVAppearanceMenu.AddItem(this.GangSelectorVagosLSVAppearanceMenuHeadListItem = new UIMenuListItem("Head", cgv_lsv_head_l, 0));
		this.GangSelectorVagosLSVAppearanceMenu.AddItem(this.GangSelectorVagosLSVAppearanceMenuTorsoListItem = new UIMenuListItem("Torso", cgv_lsv_torso_l, 0));
		this.GangSelectorVagosLSVAppearanceMenu.AddItem(this.GangSelectorVagosLSVAppearanceMenuLegListItem = new UIMenuListItem("Legs", cgv_lsv_leg_l, 0));
		this.GangSelectorVagosLSVAppearanceMenu.AddItem(this.GangSelectorVagosLSVAppearanceMenuAccessoryListItem = new UIMenuListItem("Accessory", cgv_lsv_accessory_l, 0));
		this.GangSelectorVagosLSVAppearanceMenu.AddItem(this.GangSelectorVagosLSVAppearanceMenuHatListItem = new UIMenuListItem("Hat", cgv_lsv_hat_l, 0));
		this.GangSelectorVagosLSVAppearanceMenu.AddItem(this.GangSelectorVagosLSVAppearanceMenuGlassesListItem = new UIMenuListItem("Glasses", cgv_lsv_glasses_l, 0));

		// Index 6 in this menu.
		this.GangSelectorVagosLSVAppearanceMenu.AddItem(new UIMenuItem("Select & Continue"));




		// Only index 6 starts the mode.
		this.GangSelectorVagosLSVAppearanceMenu.OnItemSelect += (sender, selectedItem, index) => 
		{
			switch (index)
			{
				// Six lists precede the last entry.
				case 6:
					this.LeaveGangSelectorAndStartGangMod();
					break;
			}
		};

		// Same dispatch; the torso and hat mappings differ from the other menus.
		this.GangSelectorVagosLSVAppearanceMenu.OnListChange += (sender, listItem, newIndex) => 
		{
			if (listItem == this.GangSelectorVagosLSVAppearanceMenuHeadListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 2, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 0, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 1, 0);
						break;
						
					case 5:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 2, 0);
						break;
				}
			}

			// Torso has two entries on drawable 0 and three on drawable 1.
			if (listItem == this.GangSelectorVagosLSVAppearanceMenuTorsoListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 1, 0);
						break;

					// Index 2, "Black Jacket", gives drawable 1, texture 0; texture 2 of drawable
					// 0 is never used here.
					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 0, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 1, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 2, 0);
						break;
				}
			}

			// Legs: textures 0–2 of drawable 0.
			if (listItem == this.GangSelectorVagosLSVAppearanceMenuLegListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 2, 0);
						break;
				}
			}

			// Accessories: textures 0 and 1 of drawable 0.
			if (listItem == this.GangSelectorVagosLSVAppearanceMenuAccessoryListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 8, 0, 1, 0);
						break;
				}
			}

			// Hats on anchor 0 use drawable 0, where the other menus start at drawable 1.
			if (listItem == this.GangSelectorVagosLSVAppearanceMenuHatListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 0);
						break;

					// Index 1, "Yellow Hat", gives drawable 0, texture 0.
					case 1:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 0, 0, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 0, 1, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 0, 2, 0);
						break;
				}
			}

			// Glasses: indexes 1–3 are textures 0–2 of drawable 0.
			if (listItem == this.GangSelectorVagosLSVAppearanceMenuGlassesListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 1);
						break;

					case 1:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 1, 0, 0, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 1, 0, 1, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 1, 0, 2, 0);
						break;

					// Index 4, "Sunglasses", moves to drawable 1, texture 0.
					case 4:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 1, 1, 0, 0);
						break;
				}
			}
		};

		// Full reset on close.
		this.GangSelectorVagosLSVAppearanceMenu.OnMenuClose += (sender) => 
		{
			Function.Call(Hash.SET_PED_DEFAULT_COMPONENT_VARIATION, Game.Player.Character);
			Function.Call(Hash.CLEAR_ALL_PED_PROPS, Game.Player.Character);

			// Highlight and all six lists return to their first entries.
			this.GangSelectorVagosLSVAppearanceMenu.RefreshIndex();
			this.GangSelectorVagosLSVAppearanceMenuHeadListItem.Index = 0;
			this.GangSelectorVagosLSVAppearanceMenuTorsoListItem.Index = 0;
			this.GangSelectorVagosLSVAppearanceMenuLegListItem.Index = 0;
			this.GangSelectorVagosLSVAppearanceMenuAccessoryListItem.Index = 0;
			this.GangSelectorVagosLSVAppearanceMenuHatListItem.Index = 0;
			this.GangSelectorVagosLSVAppearanceMenuGlassesListItem.Index = 0;
		};

		// Initial highlight.
		this.GangSelectorVagosLSVAppearanceMenu.RefreshIndex();




		// ESV head options, same slot-0 mapping.
		var cgv_esv_head_l = new System.Collections.Generic.List<object>()
		{
			"1",
			"2",
			"3",
			"4",
			"5",
			"6"
		};

		// Six torso entries, textures 0–2 of drawables 0 and 1.
		var cgv_esv_torso_l = new System.Collections.Generic.List<object>()
		{
			"Khaki Unbuttoned",
			"Blue Unbuttoned",
			"Black Unbuttoned",
			"Red Plaid",
			"Black Plaid",
			"Yellow Plaid"
		};

		// Six leg entries: jeans on drawable 0 and shorts on drawable 1.
		var cgv_esv_leg_l = new System.Collections.Generic.List<object>()
		{
			"Blue Jeans",
			"Dark Blue Jeans",
			"Black Jeans",
			"Khaki Shorts",
			"Blue Shorts",
			"Jean Shorts"
		};

		// Seven hat entries: bandanas on drawable 1 and hats on drawable 2.
		var cgv_esv_hat_l = new System.Collections.Generic.List<object>()
		{
			"None",
			"Yellow Bandana",
			"Black Bandana",
			"White Bandana",
			"Black Hat",
			"White Hat",
			"Yellow Hat"
		};

		// Three glasses entries, each "Sunglasses" option on its own drawable.
		var cgv_esv_glasses_l = new System.Collections.Generic.List<object>()
		{
			"None",
			"Sunglasses 1",
			"Sunglasses 2"
		};

		// No accessory list, so five list items put the last entry at index 5.
		this.GangSelectorVagosESVAppearanceMenu.AddItem(this.GangSelectorVagosESVAppearanceMenuHeadListItem = new UIMenuListItem("Head", cgv_esv_head_l, 0));
		this.GangSelectorVagosESVAppearanceMenu.AddItem(this.GangSelectorVagosESVAppearanceMenuTorsoListItem = new UIMenuListItem("Torso", cgv_esv_torso_l, 0));
		this.GangSelectorVagosESVAppearanceMenu.AddItem(this.GangSelectorVagosESVAppearanceMenuLegListItem = new UIMenuListItem("Legs", cgv_esv_leg_l, 0));
		this.GangSelectorVagosESVAppearanceMenu.AddItem(this.GangSelectorVagosESVAppearanceMenuHatListItem = new UIMenuListItem("Hat", cgv_esv_hat_l, 0));
		this.GangSelectorVagosESVAppearanceMenu.AddItem(this.GangSelectorVagosESVAppearanceMenuGlassesListItem = new UIMenuListItem("Glasses", cgv_esv_glasses_l, 0));

		// Index 5 in this menu.
		this.GangSelectorVagosESVAppearanceMenu.AddItem(new UIMenuItem("Select & Continue"));




		// Only index 5 is handled.
		this.GangSelectorVagosESVAppearanceMenu.OnItemSelect += (sender, selectedItem, index) => 
		{
			switch (index)
			{
				// Five lists precede the last entry.
				case 5:
					this.LeaveGangSelectorAndStartGangMod();
					break;
			}
		};

		// Same dispatch, without an accessory block.
		this.GangSelectorVagosESVAppearanceMenu.OnListChange += (sender, listItem, newIndex) => 
		{
			if (listItem == this.GangSelectorVagosESVAppearanceMenuHeadListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 0, 2, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 0, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 1, 0);
						break;
						
					case 5:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 0, 1, 2, 0);
						break;
				}
			}

			// Torso: textures 0–2 of drawable 0, then of drawable 1.
			if (listItem == this.GangSelectorVagosESVAppearanceMenuTorsoListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 0, 2, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 0, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 1, 0);
						break;

					case 5:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 3, 1, 2, 0);
						break;
				}
			}

			// Legs: index 3, "Khaki Shorts", starts drawable 1.
			if (listItem == this.GangSelectorVagosESVAppearanceMenuLegListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 0, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 1, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 0, 2, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 1, 0, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 1, 1, 0);
						break;

					case 5:
						Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 4, 1, 2, 0);
						break;
				}
			}

			// Hats: 1–3 on drawable 1, 4–6 on drawable 2.
			if (listItem == this.GangSelectorVagosESVAppearanceMenuHatListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 0);
						break;

					case 1:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 0, 0);
						break;

					case 2:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 1, 0);
						break;

					case 3:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 1, 2, 0);
						break;

					case 4:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 2, 0, 0);
						break;

					case 5:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 2, 1, 0);
						break;

					case 6:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 0, 2, 2, 0);
						break;
				}
			}

			// Glasses: "Sunglasses 1" is drawable 0 and "Sunglasses 2" is drawable 1, both texture
			// 0.
			if (listItem == this.GangSelectorVagosESVAppearanceMenuGlassesListItem)
			{
				switch (newIndex)
				{
					case 0:
						Function.Call(Hash.CLEAR_PED_PROP, Game.Player.Character, 1);
						break;

					case 1:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 1, 0, 0, 0);
						break;

					// Index 2 moves to drawable 1 instead of stepping the texture.
					case 2:
						Function.Call(Hash.SET_PED_PROP_INDEX, Game.Player.Character, 1, 1, 0, 0);
						break;
				}
			}
		};

		// Full reset on close, the same as every other appearance menu.
		this.GangSelectorVagosESVAppearanceMenu.OnMenuClose += (sender) => 
		{
			Function.Call(Hash.SET_PED_DEFAULT_COMPONENT_VARIATION, Game.Player.Character);
			Function.Call(Hash.CLEAR_ALL_PED_PROPS, Game.Player.Character);

			// Highlight and all five lists return to their first entries.
			this.GangSelectorVagosESVAppearanceMenu.RefreshIndex();
			this.GangSelectorVagosESVAppearanceMenuHeadListItem.Index = 0;
			this.GangSelectorVagosESVAppearanceMenuTorsoListItem.Index = 0;
			this.GangSelectorVagosESVAppearanceMenuLegListItem.Index = 0;
			this.GangSelectorVagosESVAppearanceMenuHatListItem.Index = 0;
			this.GangSelectorVagosESVAppearanceMenuGlassesListItem.Index = 0;
		};

		// Initial highlight for the last menu built; after this every menu in the tree is ready.
		this.GangSelectorVagosESVAppearanceMenu.RefreshIndex();
	}
}
