using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace MeRcon
{
    partial class newAutoFill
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
            // components stays null unless the designer adds components that need disposal, hence
            // the check.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(newAutoFill));
            this.addButton = new System.Windows.Forms.Button();
            this.commandLabel = new System.Windows.Forms.Label();
            this.autoFillBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(404, 5);
            this.addButton.Margin = new System.Windows.Forms.Padding(4);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(112, 28);
            this.addButton.TabIndex = 0;
            this.addButton.Text = "Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // commandLabel
            // 
            this.commandLabel.AutoSize = true;
            this.commandLabel.Location = new System.Drawing.Point(3, 11);
            this.commandLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.commandLabel.Name = "commandLabel";
            this.commandLabel.Size = new System.Drawing.Size(75, 17);
            this.commandLabel.TabIndex = 1;
            this.commandLabel.Text = "Command:";
            // 
            // autoFillBox
            // 
            this.autoFillBox.Location = new System.Drawing.Point(87, 7);
            this.autoFillBox.Margin = new System.Windows.Forms.Padding(4);
            this.autoFillBox.Name = "autoFillBox";
            this.autoFillBox.Size = new System.Drawing.Size(311, 22);
            this.autoFillBox.TabIndex = 2;
            this.autoFillBox.TextChanged += new System.EventHandler(this.autoFillBox_TextChanged);
            // 
            // newAutoFill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 41);
            this.Controls.Add(this.autoFillBox);
            this.Controls.Add(this.commandLabel);
            this.Controls.Add(this.addButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "newAutoFill";
            this.Text = "New autofill";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.newAutoFill_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Label commandLabel;
        /// <summary>
        /// Its TextChanged handler keeps addButton's Add/Remove label in step with the saved
        /// commands.
        /// </summary>
        private System.Windows.Forms.TextBox autoFillBox;
    }
}
