/*
 * Shows news messages in a topmost window that hosts a MessageListenerUi. InitForm must run after
 * construction, and NewsRecieved must already be assigned, because its value is subscribed to
 * NewsLoaded at that call. A private filter lets a message through only when its licence type is
 * Regular and its content type is Tip. The ignored-news list from the system config is handed to
 * the listener as well.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using WebMessenger;

namespace AVALibrary.Launcher
{
    public class FormNews : Form
    {
        /// <summary>
        /// InitForm adds whatever value this field holds at that moment, so a handler assigned
        /// afterwards is never subscribed. A null value subscribes nothing.
        /// </summary>
        public EventHandler NewsRecieved; 
        private readonly DataControl _dc;
        private IContainer components;
        private MessageListenerUi messageListenerUi1;

        public FormNews(DataControl dc)
        {
            _dc = dc;
            InitializeComponent();
        }

        public void InitForm(Version version, string specialVersion)
        {
            var displayFilter = new AvaNewsDisplay(_dc);
            messageListenerUi1.NewsLoaded += NewsRecieved;
            
            // The listener gets the ignored news from config, the caller's version and special
            // version, and the filter.
            messageListenerUi1.InitControl(_dc.ConfigSys.IgnoredNews, version, specialVersion, displayFilter);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FormNews));
            this.messageListenerUi1 = new MessageListenerUi();
            this.SuspendLayout();
            // 
            // messageListenerUi1
            // 
            this.messageListenerUi1.Dock = DockStyle.Fill;
            this.messageListenerUi1.Location = new Point(0, 0);
            this.messageListenerUi1.Name = "messageListenerUi1";
            this.messageListenerUi1.Size = new Size(725, 453);
            this.messageListenerUi1.TabIndex = 0;
            // 
            // FormNews
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(725, 453);
            this.Controls.Add(this.messageListenerUi1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MinimumSize = new Size(0, 0);
            this.Name = "FormNews";
            this.Text = "Neuigkeiten";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        private class AvaNewsDisplay : IShouldDisplayMessage
        {
            private readonly DataControl _dc;
            public AvaNewsDisplay(DataControl dc)
            {
                _dc = dc;
            }

            /// <summary>
            /// Returns true only for a Regular licence with Tip content; a Regular licence with any
            /// other content, or any other licence, gives false.
            /// </summary>
            public bool ShouldDisplayMessage(ContentType content, LicenceType licence)
            {
                var display = true;

                // show only if server says for REGULAR user
                if (licence != LicenceType.Regular)
                    display = false;
                if (!display)
                    return false;

                // show only if server says TIP
                if (content != ContentType.Tip)
                    display = false;

                return display;
            }
        }
    }
}
