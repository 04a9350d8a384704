/*
 * Shows a modal progress dialog on a thread of its own, so the calling thread can keep working and
 * report progress. Start launches that thread, which sets the bar's range and enters ShowDialog.
 * IncreaseProgress, SetMessage and Stop pass their work to the dialog thread through Invoke. The
 * cancel button only raises a flag, which the caller must poll through IsCanceled.
 */
using System;
using System.Windows.Forms;
using IBM.WSRR.VSPackage.NLS;

namespace IBM.WSRR.VSPackage.SRConnection
{
    public class WSRRCommandMonitor : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Button cancelButton;
       
        private System.Windows.Forms.Control _parent;
        /// <summary>
        /// Set only by the cancel button and never cleared here, so once set it stays true for this
        /// instance.
        /// </summary>
        private bool _isCanceled;
        /// <summary>
        /// The dialog thread from the last Start, kept so the next Start can join it.
        /// </summary>
        private System.Threading.Thread _thread;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WSRRCommandMonitor));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.messageLabel = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18.93491F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 81.06509F));
            this.tableLayoutPanel1.Controls.Add(this.progressBar1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.messageLabel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cancelButton, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 61.66667F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 38.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(459, 154);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.progressBar1, 2);
            this.progressBar1.Location = new System.Drawing.Point(10, 85);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(439, 23);
            this.progressBar1.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.pictureBox1.Location = new System.Drawing.Point(33, 14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(50, 45);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // messageLabel
            // 
            this.messageLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.messageLabel.AutoSize = true;
            this.messageLabel.Location = new System.Drawing.Point(89, 30);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(0, 13);
            this.messageLabel.TabIndex = 3;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cancelButton.Location = new System.Drawing.Point(334, 125);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 3, 50, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(cancelButton_Click);
            // 
            // WSRRCommandMonitor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(459, 154);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WSRRCommandMonitor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "WSRRProgressForm";
            this.TopMost = true;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private WSRRCommandMonitor(Control parent)
        {
            InitializeComponent();
            // The information icon is set here, not in the designer code.
            this.pictureBox1.Image = System.Drawing.SystemIcons.Information.ToBitmap();
            
            // Without a control box the user cannot close the dialog; only Stop ends it.
            ControlBox = false;
            _parent = parent;
            // Positions the form before it is shown, using the size InitializeComponent gave it.
            setLocation();  
        }
        public WSRRCommandMonitor(Control parent, string title, string message, bool canCancel)
           : this(parent)
       {
           // A null title or a null message both fall back to the query-object text.
           if (title == null)
               this.Text = WSRRProperties.SRCommand_QueryObject;
           else
               this.Text = title;
          if (message == null)
           {
               this.messageLabel.Text = WSRRProperties.SRCommand_QueryObject;
           }
           else
           {
               this.messageLabel.Text = message;
           }
           if(canCancel)
           {               
              this.cancelButton.Text = WSRRProperties.ButtonCancel;
           }
           else
           {               
               // Without cancel, IsCanceled stays false.
               this.cancelButton.Visible = false;
           }           
       }

        public bool IsCanceled()
        {
            return _isCanceled;
        }
        public void Start(int tasks)
        {
            // A restart after Stop waits for the previous dialog thread to leave its modal loop;
            // showing the form again while that loop runs throws.
            if (_thread != null) _thread.Join();
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(ThreadMethod));
            _thread = thread;
            // The task count is boxed here and unboxed as int in ThreadMethod, where it becomes
            // the bar's Maximum.
            thread.Start(tasks);
            while (!IsHandleCreated) ;
          
        }
        /// <summary>
        /// Invoke needs a handle, which Start waits for, so calling Stop before Start fails; the
        /// error is shown in a message box, not thrown.
        /// </summary>
        public void Stop()
        {
            try
            {
                this.Invoke(new _stop(_Hide), null);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        public void IncreaseProgress()
        {
            try
            {
                // Value is read on the calling thread, then the new value is applied on the dialog
                // thread.
                this.Invoke(new _increaseProgress(_IncreaseProgress), this.progressBar1.Value + 1);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        public void SetMessage(string message)
        {
            try
            {
                this.Invoke(new _setMessage(_SetMessage), message);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        public void IncreaseProgress(int tasks)
        {
            try
            {
                // Sets the bar to this absolute position, not an increment.
                this.Invoke(new _increaseProgress(_IncreaseProgress), tasks);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        private delegate void _increaseProgress(int task);

        private delegate void _setMessage(string message);

        private delegate void _stop();

        private void setLocation()
        {
            if (_parent != null)
            {
                StartPosition = FormStartPosition.Manual;
                System.Drawing.Point loc = _parent.Location;
                // Centres on the parent: a parent at X 100, 800 wide, with a form 400 wide gives
                // 100 + 400 - 200 = 300.
                loc.X += _parent.Width / 2 - Width / 2;
                loc.Y += _parent.Height / 2 - Height / 2;
                Location = loc; 
            }
            else
            {
                // With no parent, Windows centres the form on the screen.
                StartPosition = FormStartPosition.CenterScreen;
            }
        }

        /// <summary>
        /// Runs on the dialog thread. ShowDialog blocks here until Stop ends it.
        /// </summary>
        private void ThreadMethod(object data)
        {
            this.progressBar1.Maximum = (int)data;
            this.progressBar1.Minimum = 0;
            this.progressBar1.Value = 0;
            // Blocks this thread until _Hide sets DialogResult.
            this.ShowDialog();
        }

        private void _IncreaseProgress(int task)
        {
            // Out-of-range positions are ignored. After Start(5) and five increments the value is
            // 5; a sixth call passes 6 and leaves it unchanged.
            if (task >= this.progressBar1.Minimum && task <= this.progressBar1.Maximum)
                this.progressBar1.Value = task;
        }

        private void _SetMessage(string message)
        {
            this.messageLabel.Text = message;
        }
        private void _Hide()
        {
            // Ending the modal loop through DialogResult also enables again the windows it disabled.
            this.DialogResult = DialogResult.OK;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The dialog stays open and the work keeps running until the caller checks IsCanceled
            // and calls Stop.
            _isCanceled = true;
        }
        
    }
}
