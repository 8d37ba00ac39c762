namespace MeRcon.command
{
    partial class PreferencesUI
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferencesUI));
            this.statusLabel = new System.Windows.Forms.Label();
            this.statusInterval = new System.Windows.Forms.TrackBar();
            this.logOutputLabel = new System.Windows.Forms.Label();
            this.logBox = new System.Windows.Forms.CheckBox();
            this.debugLabel = new System.Windows.Forms.Label();
            this.debugBox = new System.Windows.Forms.CheckBox();
            this.statusBox = new System.Windows.Forms.CheckBox();
            this.playerListLabel = new System.Windows.Forms.Label();
            this.saveButton = new System.Windows.Forms.Button();
            this.trackUpDown = new System.Windows.Forms.NumericUpDown();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.defaultButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.maxNameUpDown = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.statusInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxNameUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(32, 20);
            this.statusLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(102, 17);
            this.statusLabel.TabIndex = 0;
            this.statusLabel.Text = "Status interval:";
            // 
            // statusInterval
            // 
            this.statusInterval.Location = new System.Drawing.Point(141, 16);
            this.statusInterval.Margin = new System.Windows.Forms.Padding(4);
            this.statusInterval.Maximum = 10000;
            this.statusInterval.Minimum = 2000;
            this.statusInterval.Name = "statusInterval";
            this.statusInterval.Size = new System.Drawing.Size(341, 56);
            this.statusInterval.TabIndex = 1;
            this.statusInterval.TickFrequency = 1000;
            this.statusInterval.Value = 3000;
            this.statusInterval.Scroll += new System.EventHandler(this.statusInterval_Scroll);
            // 
            // logOutputLabel
            // 
            this.logOutputLabel.AutoSize = true;
            this.logOutputLabel.Location = new System.Drawing.Point(53, 55);
            this.logOutputLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.logOutputLabel.Name = "logOutputLabel";
            this.logOutputLabel.Size = new System.Drawing.Size(80, 17);
            this.logOutputLabel.TabIndex = 2;
            this.logOutputLabel.Text = "Log output:";
            // 
            // logBox
            // 
            this.logBox.AutoSize = true;
            this.logBox.Location = new System.Drawing.Point(149, 55);
            this.logBox.Margin = new System.Windows.Forms.Padding(4);
            this.logBox.Name = "logBox";
            this.logBox.Size = new System.Drawing.Size(18, 17);
            this.logBox.TabIndex = 3;
            this.logBox.UseVisualStyleBackColor = true;
            // 
            // debugLabel
            // 
            this.debugLabel.AutoSize = true;
            this.debugLabel.Location = new System.Drawing.Point(15, 95);
            this.debugLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.debugLabel.Name = "debugLabel";
            this.debugLabel.Size = new System.Drawing.Size(122, 17);
            this.debugLabel.TabIndex = 4;
            this.debugLabel.Text = "Log debug errors:";
            // 
            // debugBox
            // 
            this.debugBox.AutoSize = true;
            this.debugBox.Location = new System.Drawing.Point(149, 96);
            this.debugBox.Margin = new System.Windows.Forms.Padding(4);
            this.debugBox.Name = "debugBox";
            this.debugBox.Size = new System.Drawing.Size(18, 17);
            this.debugBox.TabIndex = 5;
            this.debugBox.UseVisualStyleBackColor = true;
            // 
            // statusBox
            // 
            this.statusBox.AutoSize = true;
            this.statusBox.Location = new System.Drawing.Point(149, 132);
            this.statusBox.Margin = new System.Windows.Forms.Padding(4);
            this.statusBox.Name = "statusBox";
            this.statusBox.Size = new System.Drawing.Size(18, 17);
            this.statusBox.TabIndex = 6;
            this.statusBox.UseVisualStyleBackColor = true;
            // 
            // playerListLabel
            // 
            this.playerListLabel.AutoSize = true;
            this.playerListLabel.Location = new System.Drawing.Point(5, 132);
            this.playerListLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.playerListLabel.Name = "playerListLabel";
            this.playerListLabel.Size = new System.Drawing.Size(134, 17);
            this.playerListLabel.TabIndex = 7;
            this.playerListLabel.Text = "Colorless player list:";
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(152, 201);
            this.saveButton.Margin = new System.Windows.Forms.Padding(4);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(205, 28);
            this.saveButton.TabIndex = 8;
            this.saveButton.Text = "Save preferences";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // trackUpDown
            // 
            this.trackUpDown.Increment = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.trackUpDown.Location = new System.Drawing.Point(484, 15);
            this.trackUpDown.Margin = new System.Windows.Forms.Padding(4);
            this.trackUpDown.Name = "trackUpDown";
            this.trackUpDown.Size = new System.Drawing.Size(84, 22);
            this.trackUpDown.TabIndex = 9;
            this.trackUpDown.ValueChanged += new System.EventHandler(this.trackUpDown_ValueChanged);
            this.trackUpDown.Leave += new System.EventHandler(this.trackUpDown_Leave);
            // 
            // defaultButton
            // 
            this.defaultButton.Location = new System.Drawing.Point(363, 201);
            this.defaultButton.Margin = new System.Windows.Forms.Padding(4);
            this.defaultButton.Name = "defaultButton";
            this.defaultButton.Size = new System.Drawing.Size(205, 28);
            this.defaultButton.TabIndex = 10;
            this.defaultButton.Text = "Restore default settings";
            this.defaultButton.UseVisualStyleBackColor = true;
            this.defaultButton.Click += new System.EventHandler(this.defaultButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 166);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 17);
            this.label1.TabIndex = 11;
            this.label1.Text = "Max player name:";
            // 
            // maxNameUpDown
            // 
            this.maxNameUpDown.Location = new System.Drawing.Point(149, 164);
            this.maxNameUpDown.Margin = new System.Windows.Forms.Padding(4);
            this.maxNameUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.maxNameUpDown.Name = "maxNameUpDown";
            this.maxNameUpDown.Size = new System.Drawing.Size(81, 22);
            this.maxNameUpDown.TabIndex = 12;
            this.maxNameUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // PreferencesUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(581, 236);
            this.Controls.Add(this.maxNameUpDown);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.defaultButton);
            this.Controls.Add(this.trackUpDown);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.playerListLabel);
            this.Controls.Add(this.statusBox);
            this.Controls.Add(this.debugBox);
            this.Controls.Add(this.debugLabel);
            this.Controls.Add(this.logBox);
            this.Controls.Add(this.logOutputLabel);
            this.Controls.Add(this.statusInterval);
            this.Controls.Add(this.statusLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreferencesUI";
            this.Text = "Preferences";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PreferencesUI_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.statusInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxNameUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.TrackBar statusInterval;
        private System.Windows.Forms.Label logOutputLabel;
        private System.Windows.Forms.CheckBox logBox;
        private System.Windows.Forms.Label debugLabel;
        private System.Windows.Forms.CheckBox debugBox;
        private System.Windows.Forms.CheckBox statusBox;
        private System.Windows.Forms.Label playerListLabel;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.NumericUpDown trackUpDown;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button defaultButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown maxNameUpDown;
    }
}
