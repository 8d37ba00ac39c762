using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace MeRcon.game
{
    partial class GamesUI
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GamesUI));
            this.gamesView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.gameButton = new System.Windows.Forms.Button();
            this.gameBox = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.versionBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // gamesView
            // 
            this.gamesView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.gamesView.FullRowSelect = true;
            this.gamesView.Location = new System.Drawing.Point(16, 15);
            this.gamesView.Margin = new System.Windows.Forms.Padding(4);
            this.gamesView.MultiSelect = false;
            this.gamesView.Name = "gamesView";
            this.gamesView.ShowItemToolTips = true;
            this.gamesView.Size = new System.Drawing.Size(660, 250);
            this.gamesView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.gamesView.TabIndex = 0;
            this.gamesView.UseCompatibleStateImageBehavior = false;
            this.gamesView.View = System.Windows.Forms.View.Details;
            this.gamesView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gamesView_KeyDown);
            this.gamesView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gamesView_MouseClick);
            this.gamesView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gamesView_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 143;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Path";
            this.columnHeader2.Width = 280;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Version";
            // 
            // gameButton
            // 
            this.gameButton.Location = new System.Drawing.Point(577, 274);
            this.gameButton.Margin = new System.Windows.Forms.Padding(4);
            this.gameButton.Name = "gameButton";
            this.gameButton.Size = new System.Drawing.Size(100, 28);
            this.gameButton.TabIndex = 1;
            this.gameButton.Text = "Add";
            this.gameButton.UseVisualStyleBackColor = true;
            this.gameButton.Click += new System.EventHandler(this.gameButton_Click);
            // 
            // gameBox
            // 
            this.gameBox.Location = new System.Drawing.Point(16, 277);
            this.gameBox.Margin = new System.Windows.Forms.Padding(4);
            this.gameBox.Name = "gameBox";
            this.gameBox.Size = new System.Drawing.Size(472, 22);
            this.gameBox.TabIndex = 2;
            this.gameBox.Text = "Game name";
            this.gameBox.TextChanged += new System.EventHandler(this.gameBox_TextChanged);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Game executable (*.exe)|*.exe";
            this.openFileDialog1.Title = "Game executable";
            // 
            // versionBox
            // 
            this.versionBox.Location = new System.Drawing.Point(497, 277);
            this.versionBox.Margin = new System.Windows.Forms.Padding(4);
            this.versionBox.Name = "versionBox";
            this.versionBox.Size = new System.Drawing.Size(69, 22);
            this.versionBox.TabIndex = 3;
            this.versionBox.Text = "Version";
            this.versionBox.TextChanged += new System.EventHandler(this.versionBox_TextChanged);
            // 
            // GamesUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(693, 314);
            this.Controls.Add(this.versionBox);
            this.Controls.Add(this.gameBox);
            this.Controls.Add(this.gameButton);
            this.Controls.Add(this.gamesView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GamesUI";
            this.Text = "Games";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GamesUI_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView gamesView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button gameButton;
        private System.Windows.Forms.TextBox gameBox;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.TextBox versionBox;
    }
}
