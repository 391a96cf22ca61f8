/*
 * Lets the user pick a zipped waveform archive, lists its matching entries as grid rows, and
 * writes a filtered result from the rows left checked. Showing the form opens the file dialog and
 * fills the grid. The aligned distance and strike columns start as copies of the values read from
 * each entry name and can be edited. The save handler reopens the same archive, feeds the lines of
 * each checked station to a DataFilter, then calls its Align, Filter, Sort and Save steps in that
 * order. ArchivePath is shared between the two handlers, so saving depends on a file having been
 * chosen first.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using Fennoro.Log.Data.Seismic;
using SeismicLog.Filtering;

namespace SeismicLog
{
    public partial class DataFilterForm : Form
    {
        public String ArchivePath;
        public DataFilterForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on both show and hide, and the grid is cleared each time so rows from an earlier
        /// archive never remain. Cancelling the dialog closes the form with a Cancel result.
        /// </summary>
        private void DataFilterForm_VisibleChanged(object sender, EventArgs e)
        {
            dataGridView.Rows.Clear();
            if (this.Visible)
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        this.DialogResult = DialogResult.Cancel;
                        this.Close();
                        return;
                    }
                    Regex re = new Regex("(\\w+)_(\\w+)_(\\w+)_waveform_v1[.](.*)");
                    ArchivePath = dialog.FileName;
                    this.fileNameLabel.Text = Path.GetFileName(dialog.FileName);
                    using (ZipArchive za = ZipFile.OpenRead(this.ArchivePath))
                    {
                        foreach (var ze in za.Entries)
                        {
                            var match = re.Match(ze.FullName);
                            if (match.Success)
                            {
                                var stationGroup = match.Groups[1];
                                var distanceGroup = match.Groups[3];
                                // An entry whose text after the final dot is exactly az gets
                                // strike N, and any other suffix gets T.
                                string strikeValue = match.Groups[4].ToString() == "az" ? "N" : "T";
                                // Distance and strike are each placed twice: the read-only column
                                // keeps the value from the name, and the aligned column holds a
                                // copy the user may edit. Every row starts checked as valid.
                                dataGridView.Rows.Add(new Object[] { stationGroup, distanceGroup, distanceGroup, strikeValue, strikeValue, true });
                            }
                        }
                    }
                }
                // This sort goes through dataGridView_SortCompare, so distances are ordered as
                // numbers.
                this.dataGridView.Sort(this.dataGridView.Columns[1], ListSortDirection.Ascending);
            }
        }

        private void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Only the aligned distance column is checked. A value that does not parse as a float
            // cancels the edit and keeps the cell in edit mode.
            if (e.ColumnIndex == 2)
            {
                float val;
                if(!Single.TryParse(e.FormattedValue.ToString(), out val))
                    e.Cancel = true;
            }
        }

        private void dataGridView_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Both distance columns compare as numbers, so 9 sorts before 10, where a text compare
            // would put 10 first. A value that fails to parse counts as 0.
            if (e.Column.Index == 1 || e.Column.Index == 2)
            {
                float val1, val2;
                Single.TryParse(e.CellValue1.ToString(), out val1);
                Single.TryParse(e.CellValue2.ToString(), out val2);
                e.SortResult = val1.CompareTo(val2);
                e.Handled = true;
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            DataFilter cont = new DataFilter();
            cont.Load(ArchivePath);
            using (ZipArchive za = ZipFile.OpenRead(this.ArchivePath))
            {
                foreach (DataGridViewRow row in dataGridView.Rows)
                {
                    if (!Convert.ToBoolean(row.Cells[5].Value))
                        continue;
                    // Takes the first entry whose name contains the station followed by
                    // _waveform_v1.txt. First throws if no entry matches.
                    var ze = za.Entries.First((x) => x.FullName.Contains(row.Cells[0].Value.ToString()+ "_waveform_v1.txt"));
                    using (var seismicData = ze.Open())
                    {
                        using (StreamReader readerOfSensitiveInformation = new StreamReader(seismicData))
                        {
                            String lineOfSensitiveIdentification = readerOfSensitiveInformation.ReadLine();
                            while (lineOfSensitiveIdentification != null)
                            {
                                // While skipping, lines are dropped until the N component header
                                // appears. That header starts a new component using the row's
                                // aligned distance and aligned strike.
                                if (cont.IsSkipping())
                                {
                                    if (lineOfSensitiveIdentification == "Ground displacement waveform - Seismic phase, N, comp N, channel NA")
                                    {
                                        cont.BeginComponent(float.Parse(row.Cells[2].Value.ToString()), row.Cells[4].Value.ToString() == "N" ? StrikeDirection.North : StrikeDirection.Transverse);
                                        cont.AddLine(lineOfSensitiveIdentification);
                                    }
                                }
                                else
                                {
                                    cont.AddLine(lineOfSensitiveIdentification);
                                    // After the Z component header, the end of the stream closes
                                    // the station. Otherwise skipping resumes, so the next N
                                    // header starts another component.
                                    if (lineOfSensitiveIdentification == "Ground displacement waveform - Seismic phase, Z, comp Z, channel NA")
                                    {
                                        if (readerOfSensitiveInformation.Peek() == -1)
                                            cont.EndOfStation();
                                        else
                                            cont.StartSkipping();
                                    }
                                }
                                lineOfSensitiveIdentification = readerOfSensitiveInformation.ReadLine();
                            }
                        }
                    }
                }
            }
            // These steps run only after every checked row has been read into the filter.
            cont.Align();
            cont.Filter();
            cont.Sort();
            cont.Save();

            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
