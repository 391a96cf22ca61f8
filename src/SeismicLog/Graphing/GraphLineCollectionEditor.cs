/*
 * Provides a modal property-grid editor for a GraphLineStyleCollection. The UITypeEditor hands the
 * collection to one reusable private form, asks the editor service to show that form, and returns
 * the form's collection when the dialog ends with OK. Each time the form becomes visible it
 * refills its owner-drawn list from the collection. Add, delete and move actions change both the
 * list and the collection, and the property grid edits whichever line is selected. Control
 * positions are worked out once in the constructor from measured text, and a Layout handler
 * stretches the grid and list when the form is resized.
 */
using Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using SeismicLog.Dialogs;
using SeismicLog.Rendering;

namespace SeismicLog.Graphing
{
    /// <summary>
    /// Property-grid editor that opens a dialog for editing a collection of graph line styles.
    /// </summary>
    public class GraphLineCollectionEditor : UITypeEditor
    {
        /// <summary>
        /// One form is created per editor instance and reused for every edit, so the collection
        /// must be swapped in while the form is hidden.
        /// </summary>
        private GraphLineCollectionForm collectionForm;

        public GraphLineCollectionEditor()
        {
            collectionForm = new GraphLineCollectionForm();
        }

        /// <summary>
        /// Modal makes the property grid offer an ellipsis button that opens the dialog; without a
        /// context the base style is used.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null)
                return UITypeEditorEditStyle.Modal;

            return base.GetEditStyle(context);
        }

        /// <summary>
        /// On OK the returned object is the same collection that was passed in, because the form
        /// edits that object directly rather than a copy.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context != null && provider != null)
            {
                IWindowsFormsEditorService svc = (IWindowsFormsEditorService)
                    provider.GetService(typeof(IWindowsFormsEditorService));

                if (svc != null)
                {
                    // This must come before ShowDialog, because the setter throws while the form
                    // is visible and OnVisibleChanged reads the collection as soon as the form
                    // shows. A value of another type makes this cast throw.
                    collectionForm.GraphLineCollection = (GraphLineStyleCollection)value;
                    if (svc.ShowDialog(collectionForm) == DialogResult.OK)
                        return collectionForm.GraphLineCollection;
                }
            }
            return base.EditValue(context, provider, value);
        }

        private class GraphLineCollectionForm : Form
        {
            /// <summary>
            /// Spacing between related controls, such as the list and its Add button.
            /// </summary>
            private const int innerMargin = 8;
            /// <summary>
            /// Spacing from the form edges and between separate groups of controls.
            /// </summary>
            private const int outerMargin = 12;
            private GraphLineListBox seriesList;
            private Button addButton;
            private Button delButton;
            private Button upButton;
            private Button downButton;
            private PropertyGrid propGrid;
            private Button okButton;
            private Button cancelButton;

            /// <summary>
            /// Must be set before the form is shown; initValues throws if it is still null then.
            /// </summary>
            GraphLineStyleCollection _graphLineCollection;
            public GraphLineStyleCollection GraphLineCollection
            {
                get { return _graphLineCollection; }
                set
                {
                    if (Visible)
                        throw new InvalidOperationException("Cannot set collection while form is visible");

                    _graphLineCollection = value;
                }
            }

            /// <summary>
            /// Each control is placed relative to controls placed before it, so the order of these
            /// steps matters.
            /// </summary>
            public GraphLineCollectionForm()
            {
                // Create needed temporary objects

                Size btnSize = new Size(0, 0);
                // Used only to measure text for sizing, and disposed at the end of the
                // constructor.
                Graphics gdi = this.CreateGraphics();
                gdi.PageUnit = GraphicsUnit.Pixel;
                // The font is set before any measuring, because the width below and the layout
                // helpers use this.Font.
                this.Font = SystemInformation.MenuFont;
                Font boldFont = new Font("MS Shell Dlg", this.Font.SizeInPoints);
                // The list is made fifteen times the measured character width, and the property
                // grid later copies this width.
                int horzSize = (int)(GraphicsExtensions.MeasureCharWidth(gdi, this.Font) * 15f);
                
                // Create controls

                seriesList = new GraphLineListBox();
                addButton = new Button();
                delButton = new Button();
                upButton = new Button();
                downButton = new Button();
                propGrid = new PropertyGrid();
                okButton = new Button();
                cancelButton = new Button();

                // Initialize controls

                LayoutHelper.SetupListBox(seriesList,
                    new Point(outerMargin, outerMargin),
                    innerMargin,
                    "propGrid",
                    this.Font,
                    gdi);
                seriesList.Width = horzSize;
                seriesList.SelectionMode = SelectionMode.One;
                seriesList.SelectedIndexChanged += new EventHandler(seriesList_SelectedIndexChanged);

                LayoutHelper.SetupButton(addButton,
                    new Point(seriesList.Left, seriesList.Bottom + innerMargin),
                    "Add",
                    "GraphLineListBox",
                    this.Font, gdi);
                addButton.Click += new EventHandler(seriesAdd_Click);
                // btnSize collects the largest width and height among Add, Delete, OK and Cancel,
                // so all four end up the same size.
                btnSize.Width = addButton.Width;
                btnSize.Height = addButton.Height;

                // Delete is first placed using Add's width and is realigned to the list's right
                // edge once the button sizes are unified.
                LayoutHelper.SetupButton(delButton,
                    new Point(seriesList.Right - addButton.Width, addButton.Top),
                    "Delete",
                    "GraphLineListBox",
                    this.Font, gdi);
                delButton.Click += new EventHandler(seriesRemove_Click);
                btnSize.Width = Math.Max(btnSize.Width, delButton.Width);
                btnSize.Height = Math.Max(btnSize.Height, delButton.Height);

                // The arrow buttons sit to the right of the list and are sized separately from the
                // text buttons.
                LayoutHelper.SetupButton(upButton,
                    new Point(seriesList.Right + innerMargin, seriesList.Top),
                    "\x25b2",
                    "GraphLineListBox",
                    boldFont, gdi);
                upButton.Click += new EventHandler(seriesUp_Click);

                // Down starts at Up's position and is moved below Up only after both buttons have
                // been given the same height.
                LayoutHelper.SetupButton(downButton,
                    new Point(upButton.Left, upButton.Top),
                    "\x25bc",
                    "GraphLineListBox",
                    boldFont, gdi);
                downButton.Click += new EventHandler(seriesDown_Click);

                // Resize up and down buttons to fit a common size
                if (upButton.Width < downButton.Width)
                    upButton.Width = downButton.Width;
                else
                    downButton.Width = upButton.Width;
                if (upButton.Height < downButton.Height)
                    upButton.Height = downButton.Height;
                else
                    downButton.Height = upButton.Height;

                // Reposition down button under up button
                downButton.Top = upButton.Bottom + innerMargin;

                propGrid.Location = new Point(upButton.Right + outerMargin, upButton.Top);
                // The grid starts as wide as the list and as tall as the span from the list's top
                // to the Add button's bottom.
                propGrid.Size = new Size(seriesList.Width, addButton.Bottom - seriesList.Top);
                propGrid.Name = "gpropGrid";
                propGrid.CommandsVisibleIfAvailable = false;
                propGrid.HelpVisible = false;
                propGrid.ToolbarVisible = false;

                // OK and Cancel start at the same point; OK is moved to the left of Cancel once
                // the sizes are settled.
                LayoutHelper.SetupButton(okButton,
                    new Point(propGrid.Right, propGrid.Bottom + outerMargin),
                    "OK",
                    "OK",
                    this.Font, gdi);
                // Setting DialogResult on the button closes the modal dialog with that result when
                // the button is clicked.
                okButton.DialogResult = DialogResult.OK;
                AcceptButton = okButton;
                btnSize.Width = Math.Max(btnSize.Width, okButton.Width);
                btnSize.Height = Math.Max(btnSize.Height, okButton.Height);

                LayoutHelper.SetupButton(cancelButton,
                    new Point(propGrid.Right, propGrid.Bottom + outerMargin),
                    "Cancel",
                    "GraphLineListBox",
                    this.Font, gdi);
                cancelButton.DialogResult = DialogResult.Cancel;
                CancelButton = cancelButton;
                btnSize.Width = Math.Max(btnSize.Width, cancelButton.Width);
                btnSize.Height = Math.Max(btnSize.Height, cancelButton.Height);

                addButton.Size = btnSize;
                delButton.Size = btnSize;
                okButton.Size = btnSize;
                cancelButton.Size = btnSize;

                // Fix horizontal alignment
                delButton.Left = seriesList.Right - delButton.Width;
                cancelButton.Left = propGrid.Right - cancelButton.Width;
                // For example, if the grid's right edge is at 400 and the buttons are 75 wide,
                // Cancel goes to 325 and OK to 325 - (8 + 75) = 242.
                okButton.Left = cancelButton.Left - (innerMargin + okButton.Width);

                SuspendLayout();
                Layout += new LayoutEventHandler(form_Layout);
                // The starting client size is taken from the Cancel button's bottom-right corner
                // plus the outer margin.
                Size textSize = new Size(cancelButton.Right + outerMargin, cancelButton.Bottom + outerMargin);
                MinimumSize = textSize;
                ClientSize = textSize;
                this.Controls.Add(seriesList);
                this.Controls.Add(addButton);
                this.Controls.Add(delButton);
                this.Controls.Add(upButton);
                this.Controls.Add(downButton);
                this.Controls.Add(propGrid);
                this.Controls.Add(okButton);
                this.Controls.Add(cancelButton);
                ResumeLayout();
                
                // Dispose objects
                gdi.Dispose();
            }

            /// <summary>
            /// Rebuilds the list from the collection in enumeration order, so the list shows the
            /// current contents each time the form opens.
            /// </summary>
            private void initValues()
            {
                if (_graphLineCollection == null)
                    throw new NullReferenceException("Graph line collection has not been set");

                // Clear the series list
                seriesList.Items.Clear();
                seriesList.SelectedIndex = -1;
                // Reinitialize seriesList from _graphLineCollection
                foreach (GraphLineStyle line in _graphLineCollection)
                    seriesList.Items.Add(line);
            }

            /// <summary>
            /// Works from the bottom up, and each line uses a value set by the line before it. For
            /// example, with a client height of 400 and 23-pixel buttons, OK and Cancel go to 365,
            /// and the grid ends 12 pixels above them.
            /// </summary>
            private void form_Layout(object sender, LayoutEventArgs e)
            {
                okButton.Top = cancelButton.Top = ClientSize.Height
                    - outerMargin - okButton.Height;
                propGrid.Width = ClientSize.Width - outerMargin - propGrid.Left;
                propGrid.Height = okButton.Top - outerMargin - propGrid.Top;
                addButton.Top = delButton.Top = propGrid.Bottom - addButton.Height;
                seriesList.Height = addButton.Top - innerMargin - seriesList.Top;
            }

            /// <summary>
            /// For three items: index 0 enables only Down, index 2 enables only Up, index 1 enables
            /// both, and -1 disables Up, Down and Delete and clears the grid.
            /// </summary>
            private void seriesList_SelectedIndexChanged(object sender, EventArgs e)
            {
                upButton.Enabled = seriesList.SelectedIndex > 0;
                downButton.Enabled = seriesList.SelectedIndex <
                    seriesList.Items.Count - 1 && seriesList.SelectedIndex >= 0;

                if (seriesList.SelectedIndex >= 0)
                {
                    propGrid.SelectedObject = seriesList.SelectedLine;
                    delButton.Enabled = true;
                }
                else
                {
                    propGrid.SelectedObject = null;
                    delButton.Enabled = false;
                }
            }

            /// <summary>
            /// Selecting the new last item raises SelectedIndexChanged, which shows the new line in
            /// the property grid.
            /// </summary>
            private void seriesAdd_Click(object sender, EventArgs e)
            {
                seriesList.Items.Add(_graphLineCollection.AddNew());

                // Set the selected index to the last (newly added) item
                seriesList.SelectedIndex = seriesList.Items.Count - 1;
            }

            /// <summary>
            /// Removes the selected line from both the list and the collection, then renumbers the
            /// Order values of the lines that remain.
            /// </summary>
            private void seriesRemove_Click(object sender, EventArgs e)
            {
                if (seriesList.SelectedIndex < 0)
                    return;
                GraphLineStyle selectedLine = seriesList.SelectedLine;

                // Delete from form's series list
                seriesList.Items.RemoveAt(seriesList.SelectedIndex);

                // Delete from graph line collection and reset order property
                _graphLineCollection.Remove((LineStyleBase)selectedLine);
                _graphLineCollection.ResetOrder();
            }

            /// <summary>
            /// Exchanges the Order values of the selected line and the line at offset ofs, then
            /// re-sorts and renumbers the collection and swaps the two list entries. For example,
            /// with index 2 and ofs -1, items 1 and 2 trade places and the selection moves to 1.
            /// The caller must ensure that i + ofs is a valid index.
            /// </summary>
            private void seriesListSwap(int ofs)
            {
                int i = seriesList.SelectedIndex;
                int i2 = i + ofs;
                GraphLineStyle o1 = seriesList.SelectedLine;
                GraphLineStyle o2 = (GraphLineStyle)seriesList.Items[i2];
                int temp = o1.Order; o1.Order = o2.Order; o2.Order = temp;
                _graphLineCollection.Sort();
                _graphLineCollection.ResetOrder();
                seriesList.Items[i2] = o1; seriesList.Items[i] = o2;
                // Moving the selection raises SelectedIndexChanged, which updates the enabled
                // state of the arrow buttons for the new position.
                seriesList.SelectedIndex = i2;
            }

            private void seriesUp_Click(object sender, EventArgs e)
            {
                // The first item cannot move up.
                if (seriesList.SelectedIndex <= 0)
                    return;
                seriesListSwap(-1);
            }

            private void seriesDown_Click(object sender, EventArgs e)
            {
                if (seriesList.SelectedIndex < 0 || seriesList.SelectedIndex >= seriesList.Items.Count)
                    return;
                seriesListSwap(1);
            }

            /// <summary>
            /// Refills the list on every showing, before the base method raises VisibleChanged.
            /// </summary>
            protected override void OnVisibleChanged(EventArgs e)
            {
                if (Visible)
                    initValues();
                base.OnVisibleChanged(e);
            }
        }
    }

    /// <summary>
    /// List box that draws each item's Name; every item is cast to GraphLineStyle.
    /// </summary>
    public class GraphLineListBox : ListBox
    {
        public GraphLineListBox()
        {
            // Fixed-height owner drawing makes the list box call OnDrawItem for each visible item.
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public GraphLineStyle SelectedLine
        {
            // Returns null when nothing is selected, since casting a null SelectedItem yields
            // null.
            get { return (GraphLineStyle)SelectedItem; }
            set { SelectedItem = value; }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // An empty list can draw with index -1, and that case draws nothing.
            if (e.Index < 0 || e.Index >= Items.Count)
                return;

            Graphics g = e.Graphics;
            string name = ((GraphLineStyle)Items[e.Index]).Name;
            String cutName = null;
            int length = name.Length;
            RectangleF size = Utils.MeasureStringExact(g, name, this.Font);
            // Drops one character at a time and appends "..." until the measured right edge fits
            // the item width. For example, a name that is too wide is tried as the name minus its
            // last letter plus "...", then minus two letters, and so on.
            while (size.Right >= e.Bounds.Width)
            {
                length--;
                cutName = string.Format("{0}...", name.Substring(0, length));
                size = Utils.MeasureStringExact(g, cutName, this.Font);
            }

            // When the item background matches the list's own background, the text is drawn in
            // ForeColor; otherwise it is drawn in the list's BackColor to stand out on the
            // highlight.
            g.FillRectangle(new SolidBrush(e.BackColor), e.Bounds);
            g.DrawString(cutName == null ? name : cutName, this.Font,
                new SolidBrush(this.BackColor == e.BackColor ? this.ForeColor : this.BackColor),
                e.Bounds.Left, e.Bounds.Top);
        }
    }
}
