/*
 * Lets the user pick an image file as the attachment for the item named in ItemCombo and previews
 * it centred inside buttonPanel. The browse handler loads the file's bytes into Attachment and
 * then calls CenterPreview, which draws only from those stored bytes. Choosing an item in the
 * combo reloads that item's record by its text.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace IxneRen {
    public partial class FormFlowCash : FormDialog {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBrowseLinkClicked(object sender, LinkLabelLinkClickedEventArgs args) {
            this.fileDialog.FileName = "";
            // The dialog opens in the item's folder under the relative Data/FlowCash path if that
            // folder holds Delete-Money.jpg, otherwise in the application's startup folder.
            if (File.Exists("Data/FlowCash/" + this.ItemCombo.Text + "/Delete-Money.jpg")) {
                this.fileDialog.InitialDirectory = Path.GetFullPath("Data/FlowCash/" + this.ItemCombo.Text);
            } else {
                this.fileDialog.InitialDirectory = Application.StartupPath;
            }
            if (this.fileDialog.ShowDialog() == DialogResult.OK) {
                string fileName = this.fileDialog.FileName;
                // Integer division truncates, so a 513,023-byte file gives 500 and is accepted,
                // while 513,024 gives 501 and is rejected.
                if (new FileInfo(fileName).Length / 1024L > 500L) {
                    MessageBox.Show("仅支持小于500KB的图片", FormDialog.YiYFormDialogText.GetText(85614));
                } else {
                    this.Attachment = File.ReadAllBytes(fileName);
                    this.CenterPreview();
                    this.IsRecurring = true;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CenterPreview() {
            if (this.Attachment != null) {
                MemoryStream stream = new MemoryStream(this.Attachment);
                // The image is placed at the origin and sized to itself, and AutoScroll is on
                // again by the time the centring checks run.
                this.buttonPanel.AutoScroll = false;
                this.logoPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
                this.logoPictureBox.Image = Image.FromStream(stream, true);
                this.logoPictureBox.Location = new Point(0, 0);
                this.buttonPanel.AutoScroll = true;
                // Each axis is centred only when the image is smaller, e.g. panel width 400 and
                // image width 300 give x = 50; larger images stay at 0 and scroll.
                if (this.logoPictureBox.Width < this.buttonPanel.Width) {
                    this.logoPictureBox.Location = new Point((this.buttonPanel.Width - this.logoPictureBox.Width) / 2, this.logoPictureBox.Location.Y);
                }
                if (this.logoPictureBox.Height < this.buttonPanel.Height) {
                    this.logoPictureBox.Location = new Point(this.logoPictureBox.Location.X, (this.buttonPanel.Height - this.logoPictureBox.Height) / 2);
                }
            } else {
                this.logoPictureBox.Image = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnComboSelectionChanged(object sender, EventArgs args) {
            // Selections are handled only in DropDownList style, and an empty selection is
            // ignored.
            if (this.ItemCombo.DropDownStyle == ComboBoxStyle.DropDownList) {
                if (this.ItemCombo.SelectedItem != null) {
                    string selected = this.ItemCombo.SelectedItem.ToString();
                    this.LoadCashRecord(selected);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            // Designer components are released only on an explicit dispose, not from a finalizer.
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
