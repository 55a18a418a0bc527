using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using BraveVik;

/// <summary>
/// Opens Form1 as Program.Main does, on an STA thread of its own, against stand-in printers from
/// a fresh settings file, and drives it through its controls' events and its timer handler.
/// </summary>
public class FormHarness
{
    public const string Printers = "output=out\n[usb]\nname=Printer [CJ2C0001]\nink=80,60,40,20\nfirmware=2.5.1\nprinthead=PH77\n[net]\nname=Net Printer [CJ2P0002]\nip=127.0.0.1\n";

    internal unsafe delegate int Getter(Module1.PrinterStatus_t* status);

    /// <summary>
    /// What the connected stand-in printer now reports through one of Module1's decoders.
    /// </summary>
    internal static unsafe int Read(Getter getter)
    {
        Module1.PrinterStatus_t status;
        if (Form1.Connection == Connection_t.NET)
            Module1.REST_NET_getPrinterStatus(&status);
        else
            Module1.REST_USB_getPrinterStatus(Form1.UsbPrinterIDX, &status);
        return getter(&status);
    }

    public Form1 Form;
    public string Folder;
    /// <summary>The texts of the message boxes that were answered.</summary>
    public List<string> Messages = new List<string>();
    /// <summary>Answers each modal dialog: by default with its accept button, or OK.</summary>
    public Action<Form> Answer = d =>
    {
        if (d.AcceptButton is Button accept)
            accept.PerformClick();
        else
            d.DialogResult = DialogResult.OK;
    };

    /// <summary>
    /// All forms live on one STA thread for the whole run: Mono's Windows Forms posts the
    /// background workers' completions to the thread that first set up its marshalling, so that
    /// thread must stay alive.
    /// </summary>
    /// <summary>
    /// The application data folder (under Mono, XDG_CONFIG_HOME) that holds settings.ini for the
    /// next runs; null gives each run its own temporary folder, never the user's.
    /// </summary>
    public static string SettingsFolder;

    private static readonly BlockingCollection<Action> uiQueue = new BlockingCollection<Action>();
    private static Thread uiThread;

    public static void Run(Action<FormHarness> body, string printers = Printers, params string[] options)
    {
        if (uiThread == null)
        {
            uiThread = new Thread(() => { foreach (Action action in uiQueue.GetConsumingEnumerable()) action(); });
            uiThread.IsBackground = true;
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
        }
        Exception error = null;
        ManualResetEvent done = new ManualResetEvent(false);
        uiQueue.Add(() =>
        {
            FormHarness h = new FormHarness();
            try
            {
                h.Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                Directory.CreateDirectory(h.Folder);
                h.WriteSettings(printers);
                Environment.SetEnvironmentVariable("BRAVEVIK_PRINTERS", Path.Combine(h.Folder, "printers.ini"));
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", SettingsFolder ?? h.Folder);
                // Under the test host the entry assembly is not the program: initGlobals wires the
                // callbacks, then the resources are taken from the program's assembly.
                try { Module1.initGlobals(); } catch (NullReferenceException) { }
                Assembly program = typeof(Form1).Assembly;
                Globals.iconRes = new ResourceManager("BraveVik.ICON", program);
                Globals.LangRes = new[] { "EN", "DE", "FR", "ES", "IT" }.Select(l => new ResourceManager("BraveVik." + l, program)).ToArray();
                Module1.SelectedLanguage = 0;
                h.Form = new Form1();
                if (options.Contains("--background"))
                    h.Form.EnableStartInBackground();
                if (options.Contains("--peeler"))
                    h.Form.PeelerTab();
                System.Windows.Forms.Timer answering = new System.Windows.Forms.Timer { Interval = 50 };
                answering.Tick += (s, e) => h.AnswerDialogs();
                answering.Start();
                h.Form.Show();
                h.Get<System.Windows.Forms.Timer>("timer1").Stop();
                h.Pump();
                try
                {
                    body(h);
                }
                finally
                {
                    answering.Stop();
                    h.Form.Dispose();
                    h.Pump();
                }
            }
            catch (Exception e)
            {
                error = e;
            }
            done.Set();
        });
        done.WaitOne();
        if (error != null)
            ExceptionDispatchInfo.Capture(error).Throw();
    }

    private int writes;

    /// <summary>
    /// Writes the stand-in's settings file; each write gets a new time, so the stand-in notices it.
    /// </summary>
    public void WriteSettings(string printers)
    {
        string file = Path.Combine(Folder, "printers.ini");
        File.WriteAllText(file, printers);
        File.SetLastWriteTimeUtc(file, DateTime.UtcNow.AddSeconds(++writes));
    }

    private void AnswerDialogs()
    {
        foreach (Form dialog in new ArrayList(Application.OpenForms))
        {
            if (dialog.Modal)
            {
                FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (text != null)
                    Messages.Add((string)text.GetValue(dialog));
                Answer(dialog);
            }
        }
    }

    public T Get<T>(string field)
    {
        return (T)typeof(Form1).GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
    }

    public void Set(string field, object value)
    {
        typeof(Form1).GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(Form, value);
    }

    public object Call(string method, params object[] args)
    {
        return typeof(Form1).GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Form, args);
    }

    /// <summary>
    /// A click on the named control, as the user makes it: the control's own OnClick raises the
    /// events that InitializeComponent wired.
    /// </summary>
    public void Click(string control)
    {
        Raise(Get<Control>(control), "OnClick");
    }

    public static void Raise(Control control, string onEvent)
    {
        control.GetType().GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(EventArgs) }, null).Invoke(control, new object[] { EventArgs.Empty });
        Application.DoEvents();
    }

    public void Pump()
    {
        for (int i = 0; i < 5; i++)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    /// <summary>
    /// Two polls of timer1: the first starts the background workers, the second shows what they
    /// read.
    /// </summary>
    public void Poll()
    {
        for (int i = 0; i < 2; i++)
        {
            Call("timer1_Tick", null, EventArgs.Empty);
            foreach (string worker in new[] { "backgroundWorkerPrinterStatus", "backgroundWorkerProductUsage", "backgroundWorkerErrorWarningList" })
            {
                for (int t = 0; Get<BackgroundWorker>(worker).IsBusy; t++)
                {
                    if (t > 500)
                        throw new TimeoutException(worker + " " + SynchronizationContext.Current);
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            Pump();
        }
        Call("timer1_Tick", null, EventArgs.Empty);
        Pump();
    }

    public string Text(string control)
    {
        return Get<Control>(control).Text;
    }

    public void ConnectUsb()
    {
        Click("customButtonSearchUSBPrinter");
        Get<ComboBox>("comboBoxConnectionUSB").SelectedIndex = 0;
        Poll();
    }

    public void ConnectNet()
    {
        Click("customButtonSearchNETPrinter");
        Get<ComboBox>("comboBoxConnectionNET").SelectedIndex = 0;
        Poll();
    }
}
