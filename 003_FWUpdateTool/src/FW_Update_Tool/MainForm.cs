/*
 * Runs one firmware download from a Windows form. The constructor wires up the shared message
 * list, a single progress pool element and the device list. Start hands the chosen file's last
 * binary block to a handshaker on a background thread, and the worker reports its result through
 * SafeInvoke to BurningDone. Progress is never pushed: a timer reads Configure.UpdateVer2 and
 * feeds it through the pool element's handlers.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ECATspace;
using MessageBuilder;

namespace FW_Update_Tool
{
    public partial class MainForm : Form
    {
        private ECAT ecatObj = (ECAT)Configure.ecat;

        private BindingList<object> ECAT_DeviceLst = new BindingList<object>();

        private FileIOSpace.FileIO fileIO = new FileIOSpace.FileIO();

        private MesProcessor.pgbPoolElem pgbElem;

        public MainForm()
        {
            InitializeComponent();

            // The handshaker writes the message list from its worker thread, so the list box is
            // refreshed on the UI thread.
            Configure.BCBMsgColc.ListChanged += BCBMsgColc_ListChanged;
            ecatObj.BCBMsgSync(Configure.BCBMsgColc, ECAT_DeviceLst);
            fileIO.BCBMsgSync(Configure.BCBMsgColc);
            // "Waiting VFD Restart(About 10s)"
            Configure.WaitBootToAppDelay = 10000;

            MesProcessor.pgbProcessor.Create(1);
            pgbElem = MesProcessor.pgbProcessor.PgbPool[0];
            // Maximum becomes the sum of the list the element passes; for example, a single entry
            // of 500 gives 500.
            pgbElem.bindMaxhandler += lst => pgbUpdate.Maximum = lst.Sum();
            // The value is capped because ProgressBar throws when Value exceeds Maximum; for
            // example, Now 520 against Max 500 shows 500.
            pgbElem.renewHandler += val => pgbUpdate.Value = Math.Min(val, pgbUpdate.Maximum);

            ecatObj.EthercatInit();
            cbxDevice.DataSource = ECAT_DeviceLst;
            lblUpdateSta.Text = Configure.UpdateStatus.ToString();
        }

        private void BCBMsgColc_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Taking a snapshot here means the UI-thread closure never reads the list while the
            // worker is still adding to it.
            var msgs = Configure.BCBMsgColc.ToArray();
            lbxMsg.SafeInvoke(lbx =>
            {
                lbx.BeginUpdate();
                lbx.Items.Clear();
                lbx.Items.AddRange(msgs);
                // Scrolls to the newest message; Math.Max keeps TopIndex at 0 when the list is
                // empty.
                lbx.TopIndex = Math.Max(0, lbx.Items.Count - 1);
                lbx.EndUpdate();
            });
        }

        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog())
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    Configure.FWPathVer2 = dlg.FileName;
                    txtFWPath.Text = dlg.FileName;
                }
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            if (!ecatObj.CapDeviceDone || cbxDevice.SelectedIndex < 0 || string.IsNullOrEmpty(Configure.FWPathVer2))
                return;
            // The combo box index is applied to FilteredDevList, so both lists must keep the same
            // order.
            ecatObj.device = (Device)ecatObj.FilteredDevList[cbxDevice.SelectedIndex];
            ecatObj.wcap.Open(ecatObj.device.Name, 100);
            fileIO.GetBinFileInfo(Configure.FWPathVer2);
            byte[] fileData = fileIO.lstBinInfo.Last();

            // Start stays disabled until BurningDone, so no second worker can begin on the same
            // capture.
            btnStart.Enabled = false;
            Configure.UpdateStatus = ECAT.UpdateSta.STA_BEGIN;
            lblUpdateSta.Text = Configure.UpdateStatus.ToString();
            // Resetting Now before the timer starts keeps the first tick from showing the previous
            // run's value.
            ECATspace.Configure.UpdateVer2.Now = 0;
            tmrProgress.Start();
            var worker = new Thread(() =>
            {
                bool result = new ECAT_Handshaker().InitHandShakeAndBurning(fileData);
                ecatObj.StoreLogger();
                this.SafeInvoke(frm => frm.BurningDone(result));
            });
            // As a background thread, the worker does not keep the process alive if the form
            // closes mid-transfer.
            worker.IsBackground = true;
            worker.Start();
        }

        private void BurningDone(bool result)
        {
            tmrProgress.Stop();
            // A final tick after stopping the timer makes the bar show the last value the worker
            // wrote.
            tmrProgress_Tick(this, EventArgs.Empty);
            lblUpdateSta.Text = String.Format("{0} ({1})", result ? "PASS" : "Fail", Configure.UpdateStatus);
            btnStart.Enabled = true;
        }

        /// <summary>
        /// The library only writes ECATspace.Configure.UpdateVer2, so the bar follows it by polling.
        /// </summary>
        private void tmrProgress_Tick(object sender, EventArgs e)
        {
            var progress = ECATspace.Configure.UpdateVer2;
            // The element is rebuilt only on the first tick or when Max changes; otherwise only
            // the current value is updated.
            if (pgbElem.lstMaxValue.Count == 0 || pgbElem.lstMaxValue[0] != progress.Max)
            {
                pgbElem.Clear();
                pgbElem.AddMaxValue(progress.Max);
            }
            pgbElem.lstNowValue[0] = progress.Now;
            pgbElem.Renew();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            ecatObj.wcap.Close();
        }
    }
}
