using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SeismicLog
{
    partial class DataFilterForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn stationColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn distanceColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn alignedDistanceColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn strikeColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn alignedStrikeColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn validColumn;
        private System.Windows.Forms.Label fileNameLabel;
        private System.Windows.Forms.Button saveButton;


        private void InitializeComponent()
        {
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.stationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.distanceColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.alignedDistanceColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.strikeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.alignedStrikeColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.validColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.fileNameLabel = new System.Windows.Forms.Label();
            this.saveButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.stationColumn,
            this.distanceColumn,
            this.alignedDistanceColumn,
            this.strikeColumn,
            this.alignedStrikeColumn,
            this.validColumn});
            this.dataGridView.Location = new System.Drawing.Point(12, 36);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new System.Drawing.Size(594, 358);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView_CellValidating);
            this.dataGridView.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dataGridView_SortCompare);
            // 
            // stationColumn
            // 
            this.stationColumn.HeaderText = "Station";
            this.stationColumn.Name = "stationColumn";
            this.stationColumn.ReadOnly = true;
            this.stationColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // distanceColumn
            // 
            this.distanceColumn.HeaderText = "Distance";
            this.distanceColumn.Name = "distanceColumn";
            this.distanceColumn.ReadOnly = true;
            // 
            // alignedDistanceColumn
            // 
            this.alignedDistanceColumn.HeaderText = "Distance (Aligned)";
            this.alignedDistanceColumn.Name = "alignedDistanceColumn";
            this.alignedDistanceColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // strikeColumn
            // 
            this.strikeColumn.HeaderText = "Strike";
            this.strikeColumn.Name = "strikeColumn";
            this.strikeColumn.ReadOnly = true;
            this.strikeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // alignedStrikeColumn
            // 
            this.alignedStrikeColumn.HeaderText = "Strike (Aligned)";
            this.alignedStrikeColumn.Items.AddRange(new object[] {
            "N",
            "T"});
            this.alignedStrikeColumn.Name = "alignedStrikeColumn";
            // 
            // validColumn
            // 
            this.validColumn.HeaderText = "Valid";
            this.validColumn.Name = "validColumn";
            // 
            // fileNameLabel
            // 
            this.fileNameLabel.AutoSize = true;
            this.fileNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fileNameLabel.Location = new System.Drawing.Point(12, 9);
            this.fileNameLabel.Name = "fileNameLabel";
            this.fileNameLabel.Size = new System.Drawing.Size(60, 24);
            this.fileNameLabel.TabIndex = 1;
            this.fileNameLabel.Text = "label2";
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(501, 400);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(105, 35);
            this.saveButton.TabIndex = 2;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // DataFilterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(618, 447);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.fileNameLabel);
            this.Controls.Add(this.dataGridView);
            this.Name = "DataFilterForm";
            this.Text = "Data Filtering and Alignment (DFA)";
            this.VisibleChanged += new System.EventHandler(this.DataFilterForm_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
