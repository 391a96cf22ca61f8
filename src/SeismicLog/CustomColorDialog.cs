/*
 * Shows a popup of 40 colour swatches at a caller-given screen point and returns the choice
 * through SelectedColor. Each swatch redraws its bevel through dr on hover, press and paint.
 * Releasing the mouse on a swatch picks its colour, sets DialogResult to OK and closes. A button
 * opens the full system ColorDialog instead, Escape cancels, and moving the cursor out of the form
 * closes it.
 */
namespace SeismicLog {
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class CustomColorDialog : Form {
        const byte PaletteSize = 40;
        Panel[] grid1 = new Panel[PaletteSize];
        /// <summary>
        /// Index-aligned with FullNames: entry i fills panel i and FullNames[i] is its tooltip, so
        /// both arrays need at least PaletteSize entries.
        /// </summary>
        Color[] Palette = new Color[] {
          Color.FromArgb(0, 0, 0),
          Color.FromArgb(153, 51, 0),
          Color.FromArgb(51, 51, 0),
          Color.FromArgb(0, 51, 0),
          Color.FromArgb(0, 51, 102),
          Color.FromArgb(0, 0, 128),
          Color.FromArgb(51, 51, 153),
          Color.FromArgb(51, 51, 51),
          Color.FromArgb(128, 0, 0),
          Color.FromArgb(255, 102, 0),
          Color.FromArgb(128, 128, 0),
          Color.FromArgb(0, 128, 0),
          Color.FromArgb(0, 128, 128),
          Color.FromArgb(0, 0, 255),
          Color.FromArgb(102, 102, 153),
          Color.FromArgb(128, 128, 128),
          Color.FromArgb(255, 0, 0),
          Color.FromArgb(255, 153, 0),
          Color.FromArgb(153, 204, 0),
          Color.FromArgb(51, 153, 102),
          Color.FromArgb(51, 204, 204),
          Color.FromArgb(51, 102, 255),
          Color.FromArgb(128, 0, 128),
          Color.FromArgb(153, 153, 153),
          Color.FromArgb(255, 0, 255),
          Color.FromArgb(255, 204, 0),
          Color.FromArgb(255, 255, 0),
          Color.FromArgb(0, 255, 0),
          Color.FromArgb(0, 255, 255),
          Color.FromArgb(0, 204, 255),
          Color.FromArgb(153, 51, 102),
          Color.FromArgb(192, 192, 192),
          Color.FromArgb(255, 153, 204),
          Color.FromArgb(255, 204, 153),
          Color.FromArgb(255, 255, 153),
          Color.FromArgb(204, 255, 204),
          Color.FromArgb(204, 255, 255),
          Color.FromArgb(153, 204, 255),
          Color.FromArgb(204, 153, 255),
          Color.FromArgb(255, 255, 255)
        };
        string[] FullNames = new[] { "Μαύρο", "Καφέ", "Σκούρο λαδί", "Πράσινο του δάσους", "Μπλε της βαφής", "Σκούρο μπλε", "Ινδικό μπλέ", "Παυγώνι",
"Σκούρο κόκκινο", "Πορτοκαλί", "Κίτρινο - Χρυσαφί", "Πράσινο", "Λαδί", "Μπλε", "Γαλάζιο", "Γκρί",
"Κόκκινο", "Κεχριμπάρι", "Πράσινο του γρασιδιού", "Λαδί του δάσους", "Θαλασσί", "Μπλέ του ουρανού", "Μοβ", "Γκρι του ουρανού",
"Φούξια", "Χρυσό", "Κίτρινο", "Λαμπερό πράσινο", "Πολύ ανοιχτό μπλε", "Εξωτικό μπλε", "Βιολετί", "Ασημί",
"Ροζ", "Χρυσαφί", "Ανοιχτό κιτρινωπό", "Απαλό πράσινο", "Ανοιχτό θαλάσσι", "Απαλό γαλάζιο", "Αμέθυστος",
"Λευκό"};
        Button OK;
        Button CANCEL;
        Color resultColor;

        /// <summary>
        /// x and y are screen coordinates, and the Manual start position makes the Location
        /// assignment take effect, so the popup opens at that point.
        /// </summary>
        public CustomColorDialog(int x, int y) {
            Size = new Size(158, 132);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ControlBox = false;
            ShowInTaskbar = false;
            CenterToScreen();
            StartPosition = FormStartPosition.Manual;
            Location = new Point(x, y);
            InitializeComponent();

            OK = new Button();
            CANCEL = new Button();
            OK.Text = "Επιλογή άλλου χρώματος";
            OK.Size = new Size(142, 22);
            OK.Location = new Point(5, 99);
            OK.Click += OK_Click;
            OK.FlatStyle = FlatStyle.Popup;
            Controls.Add(OK);

            // Exists only so that CancelButton lets Escape close the dialog with
            // DialogResult.Cancel.
            CANCEL.Size = new Size(5, 5);
            CANCEL.Location = new Point(-10, -10); //Outside of the visible panel
            CANCEL.Click += CANCEL_Click;
            Controls.Add(CANCEL);
            CANCEL.TabIndex = 0;
            CANCEL.DialogResult = DialogResult.Cancel;
            CancelButton = CANCEL;

            MouseLeave += Form_MouseLeave;
        }

        /// <summary>
        /// MouseLeave also fires when the cursor moves from the form onto a child swatch or button,
        /// so the form closes only when the cursor is truly outside the client area.
        /// </summary>
        private void Form_MouseLeave(object sender, EventArgs e) {
            if (!this.ClientRectangle.Contains(this.PointToClient(Control.MousePosition))) {
                this.Close();
            }
        }

        /// <summary>
        /// Meaningful only after DialogResult is OK; otherwise it keeps its default, Color.Empty.
        /// </summary>
        public Color SelectedColor {
            get { return resultColor; }
        }

        /// <summary>
        /// Places 16x16 panels on an 18-pixel pitch from (5,5). The wrap test compares x with
        /// 7*16+7*2 = 126, so x steps 5, 23, ..., 131; at 131 the test fails and the next cell
        /// returns to x=5 one row lower, giving 8 columns by 5 rows.
        /// </summary>
        private void InitializeComponent() {
            const byte cell_width = 16;
            const byte cell_height = 16;
            const byte border = 2;

            const byte left_margin = 5;
            int active_x = left_margin;
            int active_y = left_margin;

            var t = new ToolTip();

            for (int i = 0; i < PaletteSize; ++i) {
                //Add panel
                grid1[i] = new Panel();
                grid1[i].Height = cell_height;
                grid1[i].Width = cell_width;
                grid1[i].Location = new System.Drawing.Point(active_x, active_y);
                t.SetToolTip(grid1[i], FullNames[i]);
                Controls.Add(grid1[i]);
                //Add its coordinates
                if (active_x < cell_width * 7 + 7 * border) {
                    active_x = active_x + cell_width + border;
                } else {
                    active_x = left_margin;
                    active_y = active_y + cell_height + border;
                }
                grid1[i].BackColor = Palette[i];

                //Add Events
                grid1[i].MouseEnter += CustomColorDialog_MouseEnter;
                grid1[i].MouseLeave += CustomColorDialog_MouseLeave;
                grid1[i].MouseDown += CustomColorDialog_MouseDown;
                grid1[i].MouseUp += CustomColorDialog_MouseUp;
                grid1[i].Paint += CustomColorDialog_Paint;
            }
        }

        /// <summary>
        /// Only an OK in the system picker records a colour and DialogResult, and this popup closes
        /// whatever the outcome.
        /// </summary>
        private void OK_Click(object sender, EventArgs e) {
            using (ColorDialog d = new ColorDialog()) {
                d.FullOpen = true;

                if (d.ShowDialog() == DialogResult.OK) {
                    this.resultColor = d.Color;
                    this.DialogResult = DialogResult.OK;
                }
            }
            this.Close();
        }

        private void CANCEL_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void CustomColorDialog_MouseEnter(object sender, EventArgs e) {
            dr(sender, 1);
        }

        private void CustomColorDialog_MouseLeave(object sender, EventArgs e) {
            dr(sender, 0);

            if (!this.ClientRectangle.Contains(this.PointToClient(Control.MousePosition))) {
                this.Close();
            }
        }

        private void CustomColorDialog_MouseDown(object sender, MouseEventArgs e) {
            dr(sender, 2);
        }

        private void CustomColorDialog_MouseUp(object sender, MouseEventArgs e) {
            Panel p = (Panel)sender;
            this.resultColor = p.BackColor;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// State 1 draws light top/left and dark bottom/right edges, 2 the reverse, any other value
        /// a flat ControlDark frame. Right and Bottom are exclusive, hence the -1. CreateGraphics
        /// output is not retained, which is why Paint calls this again with state 0.
        /// </summary>
        private void dr(object sender, byte state) {
            Panel p = (Panel)sender;//the panel that invoked the event
            using (Graphics g = p.CreateGraphics()) {
                //Define colors
                Pen c1, c2;
                if (state == 1) {//raised effect
                    c1 = new Pen(SystemColors.ControlLightLight);
                    c2 = new Pen(SystemColors.ControlDarkDark);
                } else if (state == 2) {//lower effect
                    c1 = new Pen(SystemColors.ControlDarkDark);
                    c2 = new Pen(SystemColors.ControlLightLight);
                } else { //Normal
                    c1 = new Pen(SystemColors.ControlDark);
                    c2 = new Pen(SystemColors.ControlDark);
                }
                Rectangle myRectangle = p.ClientRectangle;
                Point p1 = new Point(myRectangle.Left, myRectangle.Top);
                Point p2 = new Point(myRectangle.Right - 1, myRectangle.Top);
                Point p3 = new Point(myRectangle.Left, myRectangle.Bottom - 1);
                Point p4 = new Point(myRectangle.Right - 1, myRectangle.Bottom - 1);
                g.DrawLine(c1, p1, p2);
                g.DrawLine(c1, p1, p3);
                g.DrawLine(c2, p2, p4);
                g.DrawLine(c2, p3, p4);
                c1.Dispose();
                c2.Dispose();
            }
        }

        void CustomColorDialog_Paint(object sender, PaintEventArgs e) {
            dr(sender, 0);
        }
    }
}
