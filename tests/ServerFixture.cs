using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Dispatcher;
using System.Threading;
using System.Windows.Forms;
using CmxServer;
using Xunit;
using Message = System.ServiceModel.Channels.Message;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The stand-in server on this machine (net.tcp://localhost), over a copy of its sample tests.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        // net.tcp's default port, which the server's address takes.
        public const int Port = 808;

        public readonly string Root = Path.Combine(Path.GetTempPath(), "cmx-tests-" + Guid.NewGuid().ToString("N"));
        public readonly CmxService Service;
        private readonly ServiceHost host;
        private readonly RecordSession recordSession = new RecordSession();

        public ServerFixture()
        {
            string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample");
            foreach (string file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
            {
                string copy = Root + file.Substring(sample.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            Service = new CmxService(Root);
            // The server runs apart from any form's thread, as it does in its own process.
            SynchronizationContext.SetSynchronizationContext(null);
            host = CmxService.Start(Service);
            ((ChannelDispatcher) host.ChannelDispatchers[0]).Endpoints[0].DispatchRuntime.MessageInspectors.Add(recordSession);
        }

        /// <summary>Keeps the session of the latest record request.</summary>
        private sealed class RecordSession : IDispatchMessageInspector
        {
            public IContextChannel Latest;

            public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
            {
                if (request.Headers.Action.EndsWith("/Record"))
                    Latest = OperationContext.Current.Channel;
                return null;
            }

            public void BeforeSendReply(ref Message reply, object correlationState)
            {
            }
        }

        /// <summary>
        /// Ends the session of a client that closed during a record, then the record. Mono's host
        /// keeps that session until it answers the record, and the answer to a closed client ends
        /// it some time later, while a new connection may arrive, which its listener then drops.
        /// </summary>
        public void EndRecordOfClosedClient()
        {
            recordSession.Latest.Abort();
            Service.Recording = false;
        }

        /// <summary>
        /// True once the server has ended every session whose client closed: none of its
        /// connections waits in CLOSE_WAIT. Mono's net.tcp listener drops a connection that
        /// arrives while it ends a session, and that client then waits in Open for good.
        /// </summary>
        public static bool SessionsEnded() =>
            !IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections()
                .Any(connection => connection.LocalEndPoint.Port == Port && connection.State == TcpState.CloseWait);

        public string Test(params string[] path) => Path.Combine(Root, Path.Combine(path));

        /// <summary>A picture file of one colour in the root folder, for a file dialog to choose.</summary>
        public string PictureFile(string name, Color color)
        {
            string file = Path.Combine(Root, name);
            using (Bitmap picture = new Bitmap(600, 500))
            {
                using (Graphics graphics = Graphics.FromImage(picture))
                    graphics.Clear(color);
                picture.Save(file);
            }
            return file;
        }

        /// <summary>No record running, and walk01 open in play mode or in capture mode.</summary>
        public void OpenWalk01(bool playMode)
        {
            Service.Recording = false;
            Service.OpenTest(Test("Gait", "walk01.cmx"));
            Service.PlayingMode = playMode;
        }

        public void Dispose()
        {
            host.Close();
            Directory.Delete(Root, true);
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }

    /// <summary>
    /// Drives a shown form as a user would: its private controls are reached by reflection.
    /// </summary>
    public sealed class FormDriver : IDisposable
    {
        public readonly Form Form;

        public FormDriver(Form form)
        {
            // The form's thread has the context it has under Application.Run; a control touched
            // from another thread throws, as under a debugger.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Control.CheckForIllegalCrossThreadCalls = true;
            Form = form;
            form.Show();
        }

        public T Get<T>(string name) =>
            (T) Form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);

        public void Click(string name)
        {
            // A click may connect (Connect, Record, Play sequences): the sessions closed before
            // end first, as they have by a user's next click.
            Assert.True(Until(ServerFixture.SessionsEnded), "the server still ends a session");
            object control = Get<object>(name);
            if (control is Button)
                ((Button) control).PerformClick();
            else
                ((ToolStripItem) control).PerformClick();
        }

        /// <summary>Raises an event of a control through its On... method, such as OnScroll.</summary>
        public void Raise(string name, string onEvent)
        {
            object control = Get<object>(name);
            control.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(EventArgs) }, null)
                .Invoke(control, new object[] { EventArgs.Empty });
        }

        public string[] Output =>
            Get<ListBox>("listBox1").Items.Cast<object>().Select(item => item.ToString()).ToArray();

        /// <summary>Unchecks Local host and types the address into the box.</summary>
        public void TypeAddress(string address)
        {
            Get<CheckBox>("localHostCheckBox").Checked = false;
            Get<Control>("hostIpAddressControl").Text = address;
        }

        public void Connect()
        {
            Click("connectButton");
            Assert.True(Get<Button>("closeButton").Enabled, "not connected: " + string.Join("|", Output));
        }

        /// <summary>Pumps the form's messages until the condition holds, 10 s at most.</summary>
        public static bool Until(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }

        /// <summary>
        /// Lets the next modal dialog be answered by answer, which must close it; returns a
        /// function that gives the dialog's caption once it was shown.
        /// </summary>
        public static Func<string> Answer(Action<Form> answer)
        {
            string caption = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                timer.Dispose();
                caption = dialog.Text;
                answer(dialog);
            };
            timer.Start();
            return () => caption;
        }

        public static void PressButton(Form dialog, string text) =>
            dialog.Controls.OfType<Button>().First(b => b.Text == text).PerformClick();

        /// <summary>Answers a file dialog with a file name.</summary>
        public static void ChooseFile(Form dialog, string fileName)
        {
            dialog.Controls.OfType<ComboBox>().Where(box => box.GetType() == typeof(ComboBox)).OrderBy(box => box.Top).First().Text = fileName;
            PressButton(dialog, "Open");
        }

        /// <summary>Answers a folder dialog with its first folder, which is the desktop.</summary>
        public static void ChooseFirstFolder(Form dialog)
        {
            TreeView tree = dialog.Controls.OfType<TreeView>().First();
            tree.SelectedNode = tree.Nodes[0];
            PressButton(dialog, "OK");
        }

        public void Dispose()
        {
            if (Get<Button>("closeButton").Enabled)
                Click("closeButton");
            Form.Dispose();
        }
    }
}
