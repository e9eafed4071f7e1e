// Stand-in for the outside Office-style ribbon control library (namespace System.Windows.Forms):
// a small owner-drawn control. A tab strip on top; the active tab's panels below it, each panel's
// items laid out left to right with the panel caption underneath. Buttons show image and text and
// raise Click; a button with drop-down items opens them in a ContextMenuStrip; a combo box hosts a
// TextBox and lists its drop-down items in a ContextMenuStrip.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms
{
    public enum RibbonElementSizeMode { None, Overflow, DropDown, Compact, Medium, Large }

    public enum RibbonButtonStyle { Normal, DropDown, SplitDropDown }

    /// <summary>Collection that tells the ribbon to lay out again when it changes.</summary>
    public class RibbonCollection<T> : Collection<T>
    {
        private readonly Action<T> _added;
        private readonly Action _changed;

        internal RibbonCollection(Action<T> added, Action changed)
        {
            _added = added;
            _changed = changed;
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items) Add(item);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            _added?.Invoke(item);
            _changed?.Invoke();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            _added?.Invoke(item);
            _changed?.Invoke();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            _changed?.Invoke();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _changed?.Invoke();
        }
    }

    public class RibbonItemCollection : RibbonCollection<RibbonItem>
    {
        internal RibbonItemCollection(Action<RibbonItem> added, Action changed) : base(added, changed) { }
    }

    public class RibbonPanelCollection : RibbonCollection<RibbonPanel>
    {
        internal RibbonPanelCollection(Action<RibbonPanel> added, Action changed) : base(added, changed) { }
    }

    public class RibbonTabCollection : RibbonCollection<RibbonTab>
    {
        internal RibbonTabCollection(Action<RibbonTab> added, Action changed) : base(added, changed) { }
    }

    /// <summary>Base of the elements placed in a panel.</summary>
    [ToolboxItem(false)]
    public abstract class RibbonItem : Component
    {
        private string _text;
        private bool _enabled = true;
        private bool _visible = true;
        private bool _checked;

        public event EventHandler Click;

        public string Name { get; set; }
        public object Tag { get; set; }
        /// <summary>
        /// This stub ignores AltKey and shows no key tips when Alt is pressed, unlike the library.
        /// </summary>
        public string AltKey { get; set; }
        /// <summary>
        /// This stub never shows the tooltip values on hover. Only ToolTip is used, and only on
        /// drop-down menu entries, while the library shows a tooltip over the ribbon item itself.
        /// </summary>
        public string ToolTip { get; set; }
        public string ToolTipTitle { get; set; }
        public Image ToolTipImage { get; set; }
        /// <summary>
        /// This stub reads only MaxSizeMode, and only in RibbonButton, to choose between large and
        /// small drawing. MinSizeMode is ignored, whereas the library uses both to limit how far an
        /// item may shrink as the ribbon narrows.
        /// </summary>
        public RibbonElementSizeMode MaxSizeMode { get; set; } = RibbonElementSizeMode.Large;
        public RibbonElementSizeMode MinSizeMode { get; set; } = RibbonElementSizeMode.None;
        public Rectangle Bounds { get; internal set; }
        public Ribbon Owner { get; internal set; }
        public RibbonTab OwnerTab => OwnerPanel?.OwnerTab ?? _ownerTabOfDropDown;
        public RibbonPanel OwnerPanel { get; internal set; }
        internal RibbonTab _ownerTabOfDropDown;

        public string Text
        {
            get => _text;
            set { _text = value; Owner?.Relayout(); }
        }

        public bool Enabled
        {
            get => _enabled;
            set { _enabled = value; Owner?.Invalidate(); }
        }

        public bool Visible
        {
            get => _visible;
            set { _visible = value; Owner?.Relayout(); }
        }

        public bool Checked
        {
            get => _checked;
            set { _checked = value; Owner?.Invalidate(); }
        }

        public void PerformClick() => OnClick(EventArgs.Empty);

        public virtual void OnClick(EventArgs e)
        {
            if (Enabled) Click?.Invoke(this, e);
        }

        internal virtual void SetOwner(Ribbon owner, RibbonPanel panel)
        {
            Owner = owner;
            OwnerPanel = panel;
        }

        internal abstract Size Measure(Graphics g, int height);
        internal abstract void Paint(Graphics g, RibbonProfessionalRenderer renderer, bool hot);
        internal virtual void MouseClick(Point location) => OnClick(EventArgs.Empty);
    }

    public class RibbonButton : RibbonItem
    {
        public RibbonButton()
        {
            DropDownItems = new RibbonItemCollection(i => i.SetOwner(Owner, OwnerPanel), () => { });
        }

        public RibbonButton(string text) : this()
        {
            Text = text;
        }

        public Image Image { get; set; }
        public Image SmallImage { get; set; }
        public RibbonButtonStyle Style { get; set; } = RibbonButtonStyle.Normal;
        public RibbonItemCollection DropDownItems { get; }
        public Size DropDownArrowSize { get; set; } = new Size(5, 3);
        /// <summary>
        /// This stub ignores DropDownResizable: its drop-down is a plain ContextMenuStrip that
        /// cannot be resized.
        /// </summary>
        public bool DropDownResizable { get; set; }

        private bool IsLarge => (MaxSizeMode == RibbonElementSizeMode.Large || MaxSizeMode == RibbonElementSizeMode.None) && Owner?.Compact != true;

        internal override void SetOwner(Ribbon owner, RibbonPanel panel)
        {
            base.SetOwner(owner, panel);
            foreach (RibbonItem item in DropDownItems) item.SetOwner(owner, panel);
        }

        internal override Size Measure(Graphics g, int height)
        {
            Size text = TextRenderer.MeasureText(g, Text ?? "", Owner.Font);
            if (IsLarge) return new Size(Math.Max(40, text.Width + 8), height);
            return new Size(text.Width + 28, 22);
        }

        internal override void Paint(Graphics g, RibbonProfessionalRenderer renderer, bool hot)
        {
            Rectangle r = Bounds;
            ProfessionalColorTable ct = renderer.Table;
            if ((hot && Enabled) || Checked)
            {
                using (var b = new SolidBrush(ct.ButtonSelectedHighlight)) g.FillRectangle(b, r);
                using (var p = new Pen(ct.ButtonSelectedBorder)) g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
            }
            Color fore = Enabled ? renderer.TextColor : SystemColors.GrayText;
            bool hasDrop = DropDownItems.Count > 0 || Style != RibbonButtonStyle.Normal;
            if (IsLarge)
            {
                Image img = Image ?? SmallImage;
                if (img != null) DrawImage(g, img, new Rectangle(r.X + (r.Width - 32) / 2, r.Y + 3, 32, 32));
                var tr = new Rectangle(r.X, r.Y + 38, r.Width, r.Height - 38 - (hasDrop ? 6 : 0));
                TextRenderer.DrawText(g, Text ?? "", Owner.Font, tr, fore,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.Top | TextFormatFlags.WordBreak);
                if (hasDrop) DrawArrow(g, new Point(r.X + r.Width / 2, r.Bottom - 6), fore);
            }
            else
            {
                Image img = SmallImage ?? Image;
                if (img != null) DrawImage(g, img, new Rectangle(r.X + 2, r.Y + 3, 16, 16));
                TextRenderer.DrawText(g, Text ?? "", Owner.Font, new Rectangle(r.X + 20, r.Y, r.Width - 20, r.Height), fore,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                if (hasDrop) DrawArrow(g, new Point(r.Right - 5, r.Y + r.Height / 2), fore);
            }
        }

        private void DrawImage(Graphics g, Image img, Rectangle r)
        {
            if (Enabled) g.DrawImage(img, r);
            else ControlPaint.DrawImageDisabled(g, img, r.X, r.Y, Color.Transparent);
        }

        private void DrawArrow(Graphics g, Point c, Color color)
        {
            int w = DropDownArrowSize.Width, h = DropDownArrowSize.Height;
            using (var b = new SolidBrush(color))
                g.FillPolygon(b, new[] { new Point(c.X - w / 2, c.Y - h / 2), new Point(c.X + w / 2 + 1, c.Y - h / 2), new Point(c.X, c.Y + h / 2 + 1) });
        }

        internal override void MouseClick(Point location)
        {
            if (!Enabled) return;
            if (DropDownItems.Count == 0)
            {
                OnClick(EventArgs.Empty);
                return;
            }
            if (Style == RibbonButtonStyle.SplitDropDown && location.Y < Bounds.Y + Bounds.Height / 2)
            {
                OnClick(EventArgs.Empty);
                return;
            }
            ShowDropDown(Owner, DropDownItems, new Point(Bounds.X, Bounds.Bottom), null);
        }

        internal static void ShowDropDown(Ribbon owner, IEnumerable<RibbonItem> items, Point at, Action<RibbonItem> picked)
        {
            var menu = new ContextMenuStrip();
            foreach (RibbonItem item in items)
            {
                if (!item.Visible) continue;
                if (item is RibbonSeparator)
                {
                    menu.Items.Add(new ToolStripSeparator());
                    continue;
                }
                var mi = new ToolStripMenuItem(item.Text ?? "", (item as RibbonButton)?.SmallImage ?? (item as RibbonButton)?.Image)
                {
                    Enabled = item.Enabled,
                    Checked = item.Checked,
                    ToolTipText = item.ToolTip
                };
                RibbonItem current = item;
                mi.Click += (s, e) =>
                {
                    if (picked != null) picked(current);
                    else current.MouseClick(Point.Empty);
                };
                menu.Items.Add(mi);
            }
            menu.Closed += (s, e) => owner.BeginInvoke(new Action(menu.Dispose));
            menu.Show(owner, at);
        }
    }

    public class RibbonSeparator : RibbonItem
    {
        public RibbonSeparator() { }

        public Image Image { get; set; }

        public RibbonSeparator(string text)
        {
            Text = text;
        }

        internal override Size Measure(Graphics g, int height) => new Size(6, height);

        internal override void Paint(Graphics g, RibbonProfessionalRenderer renderer, bool hot)
        {
            using (var p = new Pen(renderer.Table.SeparatorDark))
                g.DrawLine(p, Bounds.X + 3, Bounds.Y + 4, Bounds.X + 3, Bounds.Bottom - 4);
        }

        internal override void MouseClick(Point location) { }
    }

    /// <summary>A label, a text box and a list of drop-down items; picking an item sets the text.</summary>
    public class RibbonComboBox : RibbonItem
    {
        /// <summary>
        /// This stub keeps a real TextBox child on the ribbon, shown whenever its tab is active.
        /// The library draws the box itself and places an editing TextBox over it only while the
        /// user edits.
        /// </summary>
        private readonly TextBox _textBox = new TextBox { BorderStyle = BorderStyle.FixedSingle, Visible = false };
        private bool _allowTextEdit = true;

        public event EventHandler TextBoxTextChanged;

        public RibbonComboBox()
        {
            DropDownItems = new RibbonItemCollection(i => i.SetOwner(Owner, OwnerPanel), () => { });
            _textBox.TextChanged += (s, e) => TextBoxTextChanged?.Invoke(this, e);
            _textBox.Click += (s, e) =>
            {
                if (!_allowTextEdit) ShowItems();
            };
        }

        public RibbonItemCollection DropDownItems { get; }
        public int TextBoxWidth { get; set; } = 120;
        public bool DropDownResizable { get; set; }
        public Image Image { get; set; }

        public bool AllowTextEdit
        {
            get => _allowTextEdit;
            set
            {
                _allowTextEdit = value;
                _textBox.ReadOnly = !value;
            }
        }

        public string TextBoxText
        {
            get => _textBox.Text;
            set => _textBox.Text = value ?? "";
        }

        internal TextBox HostedTextBox => _textBox;

        internal override void SetOwner(Ribbon owner, RibbonPanel panel)
        {
            base.SetOwner(owner, panel);
            if (owner != null && _textBox.Parent != owner) owner.Controls.Add(_textBox);
            foreach (RibbonItem item in DropDownItems) item.SetOwner(owner, panel);
        }

        private int LabelWidth(Graphics g) => string.IsNullOrEmpty(Text) ? 0 : TextRenderer.MeasureText(g, Text, Owner.Font).Width + 4;

        internal override Size Measure(Graphics g, int height) => new Size(LabelWidth(g) + TextBoxWidth + 16, 24);

        internal void PlaceTextBox(bool shown)
        {
            if (!shown || !Visible)
            {
                _textBox.Visible = false;
                return;
            }
            using (Graphics g = Owner.CreateGraphics())
            {
                int lw = LabelWidth(g);
                _textBox.SetBounds(Bounds.X + lw, Bounds.Y + 2, TextBoxWidth, Bounds.Height - 4);
            }
            _textBox.Enabled = Enabled;
            _textBox.Visible = true;
            _textBox.BringToFront();
        }

        internal override void Paint(Graphics g, RibbonProfessionalRenderer renderer, bool hot)
        {
            Color fore = Enabled ? renderer.TextColor : SystemColors.GrayText;
            if (!string.IsNullOrEmpty(Text))
                TextRenderer.DrawText(g, Text, Owner.Font, new Rectangle(Bounds.X, Bounds.Y, LabelWidth(g), Bounds.Height), fore,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            var arrow = new Rectangle(Bounds.Right - 16, Bounds.Y + 2, 16, Bounds.Height - 4);
            ControlPaint.DrawComboButton(g, arrow, Enabled ? ButtonState.Normal : ButtonState.Inactive);
        }

        internal override void MouseClick(Point location)
        {
            if (Enabled && location.X >= Bounds.Right - 16) ShowItems();
        }

        private void ShowItems()
        {
            if (!Enabled || DropDownItems.Count == 0) return;
            RibbonButton.ShowDropDown(Owner, DropDownItems, new Point(_textBox.Left, Bounds.Bottom), item =>
            {
                TextBoxText = item.Text;
                item.OnClick(EventArgs.Empty);
            });
        }
    }

    public class RibbonPanel : Component
    {
        private string _text;
        private bool _enabled = true;

        public RibbonPanel()
        {
            Items = new RibbonItemCollection(i => i.SetOwner(Owner, this), () => Owner?.Relayout());
        }

        public RibbonPanel(string text) : this()
        {
            _text = text;
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        public RibbonItemCollection Items { get; }
        /// <summary>
        /// Neither flag has any effect in this stub, which draws no "more" button in the panel
        /// caption, unlike the library.
        /// </summary>
        public bool ButtonMoreVisible { get; set; } = true;
        public bool ButtonMoreEnabled { get; set; } = true;
        public Image Image { get; set; }
        public Rectangle Bounds { get; internal set; }
        public Ribbon Owner { get; internal set; }
        public RibbonTab OwnerTab { get; internal set; }

        public string Text
        {
            get => _text;
            set { _text = value; Owner?.Relayout(); }
        }

        public bool Enabled
        {
            get => _enabled;
            set
            {
                _enabled = value;
                foreach (RibbonItem item in Items) item.Enabled = value;
                Owner?.Invalidate();
            }
        }

        internal void SetOwner(Ribbon owner, RibbonTab tab)
        {
            Owner = owner;
            OwnerTab = tab;
            foreach (RibbonItem item in Items) item.SetOwner(owner, this);
        }
    }

    public class RibbonTab : Component
    {
        private string _text;

        public RibbonTab()
        {
            Panels = new RibbonPanelCollection(p => p.SetOwner(Owner, this), () => Owner?.Relayout());
        }

        public RibbonTab(Ribbon owner, string text) : this()
        {
            Owner = owner;
            _text = text;
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        public RibbonPanelCollection Panels { get; }
        public Rectangle Bounds { get; internal set; }
        public Ribbon Owner { get; internal set; }
        /// <summary>
        /// Layout, painting and clicks in this stub ignore Visible, so a hidden tab still appears
        /// in the strip, unlike the library.
        /// </summary>
        public bool Visible { get; set; } = true;

        public string Text
        {
            get => _text;
            set { _text = value; Owner?.Relayout(); }
        }

        internal void SetOwner(Ribbon owner)
        {
            Owner = owner;
            foreach (RibbonPanel panel in Panels) panel.SetOwner(owner, this);
        }

        public override string ToString() => "Tab: " + Text;
    }

    public class RibbonProfesionalRendererColorTable
    {
        public virtual Color TabStripBack => Color.FromArgb(191, 219, 255);
        public virtual Color TabActiveBack => Color.FromArgb(227, 239, 255);
        public virtual Color TabBorder => Color.FromArgb(141, 178, 227);
        public virtual Color PanelBack => Color.FromArgb(215, 232, 255);
        public virtual Color PanelCaptionBack => Color.FromArgb(194, 216, 241);
        public virtual Color PanelBorder => Color.FromArgb(141, 178, 227);
        public virtual Color Text => Color.FromArgb(21, 66, 139);
    }

    public class RibbonProfesionalRendererColorTableBlack : RibbonProfesionalRendererColorTable
    {
        public override Color TabStripBack => Color.FromArgb(83, 83, 83);
        public override Color TabActiveBack => Color.FromArgb(235, 235, 235);
        public override Color TabBorder => Color.FromArgb(145, 153, 164);
        public override Color PanelBack => Color.FromArgb(222, 222, 222);
        public override Color PanelCaptionBack => Color.FromArgb(190, 190, 190);
        public override Color PanelBorder => Color.FromArgb(145, 153, 164);
        public override Color Text => Color.Black;
    }

    /// <summary>
    /// This class is empty in this stub. In the library, renderer classes draw the ribbon's parts.
    /// Here Ribbon paints everything itself, takes only colours from a RibbonProfessionalRenderer,
    /// and falls back to a new one for any other renderer.
    /// </summary>
    public class RibbonRenderer
    {
    }

    public class RibbonProfessionalRenderer : RibbonRenderer
    {
        internal readonly ProfessionalColorTable Table = new ProfessionalColorTable();

        public RibbonProfesionalRendererColorTable ColorTable { get; set; } = new RibbonProfesionalRendererColorTable();

        internal Color TextColor => ColorTable.Text;
    }

    /// <summary>The ribbon control: tab strip and the active tab's panels.</summary>
    public class Ribbon : Control
    {
        private const int TabStripHeight = 24;
        private const int PanelCaptionHeight = 16;
        private RibbonTab _activeTab;
        private RibbonItem _hotItem;
        private bool _minimized;
        // Set when the active tab's panels do not fit the width: large buttons are then laid out small.
        internal bool Compact;

        public Ribbon()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                     ControlStyles.UserPaint, true);
            Dock = DockStyle.Top;
            // No tab is active until the owner sets ActiveTab, so that first setting raises the
            // tab-change event like every later one.
            Tabs = new RibbonTabCollection(t => t.SetOwner(this), TabsChanged);
            Height = 24 + 100;
        }

        public RibbonTabCollection Tabs { get; }
        public RibbonRenderer Renderer { get; set; } = new RibbonProfessionalRenderer();
        public int TabSpacing { get; set; } = 6;

        public bool Minimized
        {
            get => _minimized;
            set
            {
                _minimized = value;
                Height = TabStripHeight + (value ? 0 : 100);
                Relayout();
            }
        }

        public RibbonTab ActiveTab
        {
            get => _activeTab;
            set
            {
                if (value == _activeTab) return;
                _activeTab = value;
                Relayout();
                // Switching tabs is reported through TabIndexChanged, which the callers handle.
                OnTabIndexChanged(EventArgs.Empty);
                ActiveTabChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler ActiveTabChanged;

        private RibbonProfessionalRenderer ProRenderer => Renderer as RibbonProfessionalRenderer ?? new RibbonProfessionalRenderer();

        private void TabsChanged()
        {
            if (_activeTab != null && !Tabs.Contains(_activeTab)) _activeTab = Tabs.Count > 0 ? Tabs[0] : null;
            Relayout();
        }

        /// <summary>
        /// When a tab does not fit, the library shrinks panels step by step, down to overflow
        /// buttons that open the panel as a drop-down. This stub has one fallback only: it switches
        /// every large button to small layout, and otherwise lets panels run past the right edge.
        /// </summary>
        internal void Relayout()
        {
            if (IsDisposed) return;
            using (Graphics g = CreateGraphics())
            for (Compact = false; ; Compact = true)
            {
                int x = 8;
                foreach (RibbonTab tab in Tabs)
                {
                    if (tab.Owner != this) tab.SetOwner(this);
                    int w = TextRenderer.MeasureText(g, tab.Text ?? "", Font).Width + 16;
                    tab.Bounds = new Rectangle(x, 2, w, TabStripHeight - 2);
                    x += w + TabSpacing;
                }
                int itemsHeight = Height - TabStripHeight - PanelCaptionHeight - 8;
                x = 4;
                foreach (RibbonTab tab in Tabs)
                {
                    bool shown = tab == _activeTab && !_minimized;
                    if (tab != _activeTab) continue;
                    foreach (RibbonPanel panel in tab.Panels)
                    {
                        int px = x + 4;
                        int top = TabStripHeight + 4;
                        int col = px, colWidth = 0, y = top;
                        var column = new List<RibbonItem>();
                        // A column of small items is centred in the panel's height.
                        Action closeColumn = () =>
                        {
                            int shift = (itemsHeight - (y - top - 2)) / 2;
                            foreach (RibbonItem small in column)
                                small.Bounds = new Rectangle(small.Bounds.X, small.Bounds.Y + Math.Max(0, shift), small.Bounds.Width, small.Bounds.Height);
                            column.Clear();
                            col += colWidth;
                            colWidth = 0;
                            y = top;
                        };
                        foreach (RibbonItem item in panel.Items)
                        {
                            if (item.Owner != this) item.SetOwner(this, panel);
                            if (!item.Visible)
                            {
                                item.Bounds = Rectangle.Empty;
                                continue;
                            }
                            Size s = item.Measure(g, itemsHeight);
                            if (s.Height >= itemsHeight)
                            {
                                // A large item takes a column of its own.
                                closeColumn();
                                item.Bounds = new Rectangle(col, top, s.Width, s.Height);
                                col += s.Width + 2;
                            }
                            else
                            {
                                // Small items stack three to a column.
                                if (y + s.Height > top + itemsHeight) closeColumn();
                                item.Bounds = new Rectangle(col, y, s.Width, s.Height);
                                column.Add(item);
                                colWidth = Math.Max(colWidth, s.Width + 2);
                                y += s.Height + 2;
                            }
                        }
                        closeColumn();
                        int captionWidth = TextRenderer.MeasureText(g, panel.Text ?? "", Font).Width + 8;
                        int right = Math.Max(col, px + captionWidth);
                        panel.Bounds = new Rectangle(x, TabStripHeight + 1, right - x + 4, Height - TabStripHeight - 3);
                        x = panel.Bounds.Right + 3;
                    }
                }
                if (Compact || x <= Width) break;
            }
            foreach (RibbonTab tab in Tabs)
                foreach (RibbonPanel panel in tab.Panels)
                    foreach (RibbonItem item in panel.Items)
                        if (item is RibbonComboBox combo) combo.PlaceTextBox(tab == _activeTab && !_minimized);
            Invalidate();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Relayout();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (IsHandleCreated) Relayout();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            if (IsHandleCreated) Relayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            RibbonProfessionalRenderer renderer = ProRenderer;
            RibbonProfesionalRendererColorTable ct = renderer.ColorTable;
            Graphics g = e.Graphics;
            // This stub paints flat fills and square outlines, unlike the library's professional
            // renderer, which draws gradients and rounded shapes.
            using (var b = new SolidBrush(ct.TabStripBack)) g.FillRectangle(b, ClientRectangle);
            foreach (RibbonTab tab in Tabs)
            {
                bool active = tab == _activeTab;
                if (active)
                {
                    using (var b = new SolidBrush(ct.TabActiveBack)) g.FillRectangle(b, tab.Bounds);
                    using (var p = new Pen(ct.TabBorder)) g.DrawRectangle(p, tab.Bounds.X, tab.Bounds.Y, tab.Bounds.Width - 1, tab.Bounds.Height);
                }
                TextRenderer.DrawText(g, tab.Text ?? "", Font, tab.Bounds, active ? ct.Text : (ct is RibbonProfesionalRendererColorTableBlack ? Color.White : ct.Text),
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            if (_activeTab == null || _minimized) return;
            var body = new Rectangle(0, TabStripHeight, Width, Height - TabStripHeight);
            using (var b = new SolidBrush(ct.TabActiveBack)) g.FillRectangle(b, body);
            foreach (RibbonPanel panel in _activeTab.Panels)
            {
                Rectangle r = panel.Bounds;
                using (var b = new SolidBrush(ct.PanelBack)) g.FillRectangle(b, r);
                var caption = new Rectangle(r.X, r.Bottom - PanelCaptionHeight, r.Width, PanelCaptionHeight);
                using (var b = new SolidBrush(ct.PanelCaptionBack)) g.FillRectangle(b, caption);
                using (var p = new Pen(ct.PanelBorder)) g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
                TextRenderer.DrawText(g, panel.Text ?? "", Font, caption, ct.Text, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                foreach (RibbonItem item in panel.Items)
                    if (item.Visible && !item.Bounds.IsEmpty) item.Paint(g, renderer, item == _hotItem);
            }
        }

        private RibbonItem ItemAt(Point p)
        {
            if (_activeTab == null || _minimized) return null;
            foreach (RibbonPanel panel in _activeTab.Panels)
                foreach (RibbonItem item in panel.Items)
                    if (item.Visible && item.Bounds.Contains(p)) return item;
            return null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            RibbonItem hot = ItemAt(e.Location);
            if (hot != _hotItem)
            {
                _hotItem = hot;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _hotItem = null;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left) return;
            foreach (RibbonTab tab in Tabs)
            {
                if (tab.Bounds.Contains(e.Location))
                {
                    ActiveTab = tab;
                    return;
                }
            }
            ItemAt(e.Location)?.MouseClick(e.Location);
        }
    }
}
