// Stand-in for the NativeUI menu library, which no registry serves: not the real library, but a small
// working replacement with only the members the script calls. Menus are driven by the game's frontend
// controls; the open menu is drawn as text when it changes, at the end of the frame. There is no mouse,
// so the mouse settings are only kept.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using GTA;

namespace NativeUI
{
    public class UIMenuItem
    {
        internal readonly string Text;

        public UIMenuItem(string text) : this(text, "") { }

        /// <summary>
        /// The description is dropped; NativeUI keeps it and shows it below the menu while the item
        /// is highlighted.
        /// </summary>
        public UIMenuItem(string text, string description) { Text = text; }

        public event Action<UIMenu, UIMenuItem> Activated;

        internal void Activate(UIMenu sender) => Activated?.Invoke(sender, this);

        internal virtual string Draw() => Text;
    }

    public class UIMenuListItem : UIMenuItem
    {
        internal readonly List<dynamic> Items;

        public UIMenuListItem(string text, List<dynamic> items, int index) : this(text, items, index, "") { }

        public UIMenuListItem(string text, List<dynamic> items, int index, string description) : base(text, description)
        {
            Items = items;
            Index = index;
        }

        public int Index { get; set; }

        internal override string Draw() => $"{Text}  < {Items[Index]} >";
    }

    public class UIMenuCheckboxItem : UIMenuItem
    {
        public UIMenuCheckboxItem(string text, bool check, string description) : base(text, description) { Checked = check; }

        public bool Checked { get; set; }

        internal override string Draw() => $"{Text}  [{(Checked ? "x" : " ")}]";
    }

    public class MenuSubtitle
    {
        internal MenuSubtitle(string text) { Text = text; }

        internal readonly string Text;

        public Color Color { get; set; }
    }

    public class UIMenu
    {
        readonly List<UIMenuItem> items = new List<UIMenuItem>();
        readonly Dictionary<UIMenuItem, UIMenu> children = new Dictionary<UIMenuItem, UIMenu>();
        readonly string title;
        UIMenu parent;
        string banner;
        int index;

        /// <summary>
        /// The offset is ignored; NativeUI uses it to place the menu on screen.
        /// </summary>
        public UIMenu(string title, string subtitle, Point offset)
        {
            this.title = title;
            Subtitle = new MenuSubtitle(subtitle);
        }

        public MenuSubtitle Subtitle { get; }

        public bool MouseEdgeEnabled { get; set; } = true;

        public bool ResetCursorOnOpen { get; set; } = true;

        public bool Visible { get; set; }

        public event Action<UIMenu, UIMenuItem, int> OnItemSelect;

        public event Action<UIMenu, int> OnIndexChange;

        public event Action<UIMenu, UIMenuListItem, int> OnListChange;

        public event Action<UIMenu, UIMenuCheckboxItem, bool> OnCheckboxChange;

        public event Action<UIMenu> OnMenuClose;

        public void AddItem(UIMenuItem item) => items.Add(item);

        public void BindMenuToItem(UIMenu menuToBind, UIMenuItem itemToBindTo)
        {
            children[itemToBindTo] = menuToBind;
            menuToBind.parent = this;
        }

        public void SetBannerType(string pathToCustomSprite) => banner = pathToCustomSprite;

        /// <summary>The highlight goes back to the first item.</summary>
        public void RefreshIndex() => index = 0;

        internal void ProcessControls()
        {
            if (Game.IsControlJustPressed(2, GTA.Control.FrontendCancel))
            {
                Visible = false;
                OnMenuClose?.Invoke(this);
                if (parent != null) parent.Visible = true;
            }
            if (items.Count == 0) return;
            if (Game.IsControlJustPressed(2, GTA.Control.FrontendUp) || Game.IsControlJustPressed(2, GTA.Control.FrontendDown))
            {
                index = (index + (Game.IsControlJustPressed(2, GTA.Control.FrontendUp) ? items.Count - 1 : 1)) % items.Count;
                OnIndexChange?.Invoke(this, index);
            }
            if (items[index] is UIMenuListItem list && list.Items.Count > 0
                && (Game.IsControlJustPressed(2, GTA.Control.FrontendLeft) || Game.IsControlJustPressed(2, GTA.Control.FrontendRight)))
            {
                list.Index = (list.Index + (Game.IsControlJustPressed(2, GTA.Control.FrontendLeft) ? list.Items.Count - 1 : 1)) % list.Items.Count;
                OnListChange?.Invoke(this, list, list.Index);
            }
            if (Game.IsControlJustPressed(2, GTA.Control.FrontendAccept))
            {
                var item = items[index];
                OnItemSelect?.Invoke(this, item, index);
                item.Activate(this);
                if (item is UIMenuCheckboxItem checkbox)
                {
                    checkbox.Checked = !checkbox.Checked;
                    OnCheckboxChange?.Invoke(this, checkbox, checkbox.Checked);
                }
                if (children.TryGetValue(item, out var child))
                {
                    Visible = false;
                    child.Visible = true;
                }
            }
        }

        /// <summary>The menu as the renderer shows it; a banner file that is missing fails to draw.</summary>
        internal string Draw()
        {
            var s = new StringBuilder("Menu: " + (title == "" ? "" : title + " - ") + Subtitle.Text);
            if (banner != null) s.Append(File.Exists(Host.FilePath(banner)) ? ", banner " + banner : ", banner missing: " + banner);
            if (!Subtitle.Color.IsEmpty) s.Append($", subtitle colour #{Subtitle.Color.R:X2}{Subtitle.Color.G:X2}{Subtitle.Color.B:X2}");
            for (int i = 0; i < items.Count; i++) s.Append(Environment.NewLine + (i == index ? "  > " : "    ") + items[i].Draw());
            return s.ToString();
        }
    }

    public class MenuPool
    {
        readonly List<UIMenu> menus = new List<UIMenu>();
        bool processed;
        string drawn;

        public MenuPool() { Host.Rendering += Render; }

        public void Add(UIMenu menu) => menus.Add(menu);

        /// <summary>Called each frame: the open menu takes the controls and is drawn.</summary>
        public void ProcessMenus()
        {
            processed = true;
            // Only the first visible menu takes the controls; NativeUI runs the controls, mouse
            // and drawing of every visible menu within this call.
            menus.FirstOrDefault(menu => menu.Visible)?.ProcessControls();
        }

        public bool IsAnyMenuOpen() => menus.Any(menu => menu.Visible);

        /// <summary>Hides every menu; no menu's OnMenuClose is raised.</summary>
        public void CloseAllMenus() => menus.ForEach(menu => menu.Visible = false);

        void Render()
        {
            var open = processed ? menus.FirstOrDefault(menu => menu.Visible)?.Draw() : null;
            processed = false;
            if (open != drawn) Host.Out.WriteLine(open ?? "Menu closed");
            drawn = open;
        }
    }
}
