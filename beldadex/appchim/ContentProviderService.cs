/*
 * Runs an exported Android bound service in its own process that answers Messenger requests about
 * files in the app's private storage. ContentProviderService wraps a ContentRequestHandler in a
 * Messenger and gives its binder to each client that binds. The handler picks an action from each
 * message's What code. It can list every file under FilesDir, return the text of a file under
 * FilesDir/AppChim, or grant the requesting package a FileProvider URI for such a file. Replies go
 * back through the request's ReplyTo Messenger. ContentProviderServiceConnection is the
 * client-side counterpart that holds the Messenger obtained by binding.
 */
using Android.Util;
using Android.App;
using System.IO;
using System;
using Android.OS;
using Java.IO;
using Android.Content;
using System.Collections.Generic;
using MeldaVex.PlattformExtensions;
using BraneRa;

namespace beldadex.appchim
{
    /// <summary>
    /// The attribute produces the manifest entry. Other apps may bind because Exported is true, but
    /// only if they hold the REQUEST_FILE permission. The service runs in its own named process,
    /// which is why OnCreate logs the process id.
    /// </summary>
    [Service(Name = "beldadex.appchim.ContentProviderService", Exported = true, Permission = "beldadex.appchim.REQUEST_FILE", Process = "beldadex.appchim.contentproviderservice_process")]
    public class ContentProviderService : Service
    {
        private static readonly string TAG = typeof(ContentProviderService).FullName;

        /// <summary>
        /// Set in OnCreate and read by OnBind and OnDestroy; if creation threw it stays null, and
        /// OnBind then ends in its catch and returns null.
        /// </summary>
        private Messenger messenger;

        public override void OnCreate()
        {
            base.OnCreate();

            try
            {

                Log.Debug(TAG, "OnCreate");
                // Incoming IPC messages are queued on this Messenger and handled one at a time by
                // ContentRequestHandler.HandleMessage on the looper of the thread that runs
                // OnCreate.
                messenger = new Messenger(new ContentRequestHandler(this));
                Log.Info(TAG, string.Format("SharedContentProvider is running in process id {0}.", Android.OS.Process.MyPid()));
            }
            catch (System.Exception ex)
            {
                Log.Error(TAG, ex.Message);
            }

        }

        public override Android.OS.IBinder OnBind(Intent intent)
        {
            try
            {
                Log.Debug(TAG, "OnBind");
                // Every binding client receives this same binder, so all clients share one handler
                // and one message queue.
                return messenger.Binder;
            }
            catch (System.Exception ex)
            {
                Log.Error(TAG, ex.Message);
            }

            return null;
        }

        public override void OnDestroy()
        {
            try
            {
                Log.Debug(TAG, "OnDestroy");
                messenger.Dispose();
                base.OnDestroy();
            }
            catch (System.Exception ex)
            {
                Log.Error(TAG, ex.Message);
            }
        }

    }

    /// <summary>
    /// Client-side IServiceConnection: pass it to BindService, then check IsConnected before
    /// sending requests through Messenger. Both values are cleared when the connection to the
    /// service is lost.
    /// </summary>
    public class ContentProviderServiceConnection : Java.Lang.Object, IServiceConnection
    {
        private static readonly string TAG = typeof(ContentProviderServiceConnection).FullName;


        private bool isConnected;
        private Messenger messenger;

        public ContentProviderServiceConnection()
        {
            isConnected = false;
        }

        public bool IsConnected
        {
            get => isConnected;
        }

        public Messenger Messenger
        {
            get => messenger;
        }

        public void OnServiceConnected(ComponentName name, Android.OS.IBinder service)
        {
            Log.Debug(TAG, "OnServiceConnected " + name.ClassName);
            Log.Info("HALLO","OnServiceConnected " + name.ClassName);
            messenger = new Messenger(service);
            // Reads back the property just assigned, so after a successful Messenger construction
            // this is true.
            isConnected = Messenger != null;
        }

        public void OnServiceDisconnected(ComponentName name)
        {
            Log.Debug(TAG, "OnServiceDisconnected " + name.ClassName);
            // Android calls this when the service's process goes away; clearing both fields stops
            // callers from sending through a dead binder.
            isConnected = false;
            messenger = null;
        }
    }




    public class ContentRequestHandler : Handler
    {
        private static readonly string TAG = typeof(ContentRequestHandler).FullName;

        /// <summary>
        /// Held weakly so the handler does not keep the service alive. Service returns null once
        /// the target is gone, and the resulting NullReferenceException is caught by the local try
        /// blocks or by HandleMessage.
        /// </summary>
        private readonly System.WeakReference<ContentProviderService> serviceRef;

        public ContentRequestHandler(ContentProviderService service)
        {
            serviceRef = new System.WeakReference<ContentProviderService>(service);
        }

        private ContentProviderService Service
        {
            get
            {
                serviceRef.TryGetTarget(out ContentProviderService service);
                return service;
            }
        }

        /// <summary>
        /// Handles code 10001. It reads the named file under FilesDir/AppChim line by line and puts
        /// its text under "data" in a reply whose What is also 10001. The file is read only if its
        /// resolved path stays inside that folder and the file exists; otherwise resp stays null.
        /// </summary>
        private void ReplyWithStringFromFile(Android.OS.Message msg)
        {
            Messenger messenger = msg.ReplyTo;

            if (messenger == null)
            {
                Log.Error(TAG, "No Messenger instance - can't reply!");
                return;
            }
            string file = "";
            // Extract the message details from the obtained message into individual variables.
            try
            {
                // "FILE" and "PACKAGE" are the request keys the client must fill; a missing key
                // yields null, and the check below turns that into no reply.
                file = msg?.Data?.GetString("FILE");
            }
            catch (System.Exception ex)
            {
                Log.Error(TAG + "5", ex.Message);
                return;
            }

            string caller = "";
            // Extract the message details from the obtained message into individual variables.
            try
            {
                caller = msg?.Data?.GetString("PACKAGE");
            }
            catch (System.Exception ex)
            {
                Log.Error(TAG + "4", ex.Message);
                return;
            }


            if (string.IsNullOrEmpty(caller) || string.IsNullOrEmpty(file))
            {
                return;
            }
            Log.Debug(TAG, "Build Response");

            Android.OS.Message resp = null;
            try
            {
                string filepath = Path.Combine(Service.FilesDir.AbsolutePath, "AppChim");
                // For example, "cfg/Config.txt" resolves under AppChim and goes on to the
                // existence check, while "../x" resolves outside it and is refused first.
                if (IsInsideFolder(filepath, file) && new FileInfo(Path.Combine(filepath,file)).Exists)
                {
                    string actual = "";
                    Java.Lang.StringBuilder stringBuilderStart = new Java.Lang.StringBuilder();

                    try
                    {
                        Java.IO.BufferedReader reader = new Java.IO.BufferedReader(new Java.IO.FileReader(Path.Combine(filepath, file)));
                        string mLine;
                        while ((mLine = reader.ReadLine()) != null)
                        {
                            // ReadLine strips line terminators, so "\n" is re-added to each line.
                            // The text always ends with "\n", and CRLF turns into LF: a file
                            // holding "x\r\ny" is returned as "x\ny\n".
                            stringBuilderStart.Append(mLine).Append("\n");
                        }
                    }
                    catch (Java.IO.IOException)
                    {
                    }

                    Bundle bundle = new Bundle();
                    actual = stringBuilderStart.ToString();
                    bundle.PutString("data", actual);

                    // A null target is enough because the message is delivered through the
                    // client's Messenger; its What repeats the request code.
                    resp = Android.OS.Message.Obtain(null, 10001);
                    resp.Data = bundle;
                }


            }
            catch (System.Exception ex)
            {
                Log.Error(TAG + "6", ex.Message);
            }

            Log.Debug(TAG, "After Build Response");

            try
            {
                messenger.Send(resp);
                Log.Debug(TAG, $"Sent '{file}' via a Message to the client.");
            }
            catch (RemoteException ex)
            {
                Log.Error(TAG, ex.Message);
                Log.Error(TAG, ex, $"There was a problem trying to send '${file}' to the client.");
            }
        }

        /// <summary>
        /// Handles code 10000. After the caller check, BuildResponse grants the named package
        /// access to a FileProvider URI for the file and returns it inside an Intent.
        /// </summary>
        private void ReplyWithFileUriTo(Android.OS.Message msg)
        {
            Messenger messenger = msg.ReplyTo;

            if (messenger == null)
            {
                Log.Error(TAG, "No Messenger instance - can't reply!");
                return;
            }
            string file = "";
            // Extract the message details from the obtained message into individual variables.
            try
            {
                file = msg?.Data?.GetString("FILE");
            }
            catch (System.Exception ex)
            {
                Log.Error(TAG + "5", ex.Message);
                return;
            }

            string caller = "";
            // Extract the message details from the obtained message into individual variables.
            try
            {
                // PACKAGE is then compared with GetPackagesForUid(msg.SendingUid), so a client can
                // only name a package that shares its uid. A null result for an unknown uid
                // becomes an empty array, and the check then fails.
                caller = msg?.Data?.GetString("PACKAGE");
            }
            catch (System.Exception ex)
            {
                Log.Error(TAG + "4", ex.Message);
                return;
            }


            // the rights go only to a package of the app that sent the request
            if (string.IsNullOrEmpty(caller) || string.IsNullOrEmpty(file) || Array.IndexOf(Service.PackageManager.GetPackagesForUid(msg.SendingUid) ?? new string[0], caller) < 0)
            {
                return;
            }
            Log.Debug(TAG, "Build Response");

            Android.OS.Message resp = null;
            try
            {
                // BuildResponse returns null when the path leaves the AppChim folder or when any
                // step outside its inner try blocks throws.
                resp = BuildResponse(file, caller);
            }
            catch (System.Exception ex)
            {
                Log.Error(TAG + "6", ex.Message);
            }

            Log.Debug(TAG, "After Build Response");

            try
            {
                messenger.Send(resp);
                Log.Debug(TAG, $"Sent '{file}' via a Message to the client.");
            }
            catch (RemoteException ex)
            {
                Log.Error(TAG, ex.Message);
                Log.Error(TAG, ex, $"There was a problem trying to send '${file}' to the client.");
            }
        }

        /// <summary>
        /// Both paths are fully resolved, so ".." segments and rooted relatives are handled before
        /// comparing. The separator appended to root keeps a sibling such as ".../AppChim2/x" from
        /// matching ".../AppChim". For example, "../secret" resolves to ".../files/secret" and
        /// returns false. The comparison is ordinal, so it is case-sensitive, and an empty or "."
        /// relative resolves to root itself and also returns false.
        /// </summary>
        private static bool IsInsideFolder(string root, string relative)
        {
            string rootFull = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(Path.Combine(root, relative)).StartsWith(rootFull, StringComparison.Ordinal);
        }

        /// <summary>
        /// Builds reply 10100 with the filename under "filesend_message", the caller under
        /// "package" and an Intent under "url". The file itself does not have to exist; only its
        /// parent directory under AppChim is created when missing.
        /// </summary>
        Android.OS.Message BuildResponse(string filename, string caller)
        {
            try
            {
                string filepath = Path.Combine(Service.FilesDir.AbsolutePath, "AppChim");

                if (!IsInsideFolder(filepath, filename))
                {
                    return null;
                }

                Log.Debug(TAG + "0", "test0");
                Bundle bundle = new Bundle();
                bundle.PutString("filesend_message", filename);
                bundle.PutString("package", caller);


                try
                {
                    Log.Error(TAG + "7", "Filename:" + filename);
                    
                    // For a bare filename GetDirectoryName gives "", so the Combine call yields
                    // the AppChim folder itself, which is created if absent.
                    string parentDir = Path.GetDirectoryName(filename);
                    if (!Directory.Exists(Path.Combine(filepath, parentDir)))
                    {
                        Directory.CreateDirectory(Path.Combine(filepath, Path.GetDirectoryName(filename)));
                    }
                }
                catch (System.Exception dex)
                {
                    Log.Error(TAG + "5", dex.Message);
                }

                Java.IO.File localFile = new Java.IO.File(Path.Combine(filepath, filename));
                Log.Debug(TAG + "1", "test1");
                try
                {
#pragma warning disable CS0618 // Type or member is obsolete
                    // GetUriForFile needs the authority to match a FileProvider declared for this
                    // app and the file to lie within that provider's configured paths; otherwise
                    // it throws. The grant gives the caller package read and write, plus the
                    // persistable flag on SDK versions above 19. Any failure is recorded in
                    // ErrorCollector, and the reply is still built.
                    Service.GrantUriPermission(caller, AndroidX.Core.Content.FileProvider.GetUriForFile(Service.ApplicationContext, "beldadex.appchim.fileprovider", localFile), (int)Build.VERSION.SdkInt > 19 ? 
                        ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission | ActivityFlags.GrantPersistableUriPermission : 
                        ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission);
#pragma warning restore CS0618 // Type or member is obsolete

                }
                catch (System.Exception dex)
                {
                    Log.Debug(TAG + "2", "Permissions Grant Error");
                    SingletonProvider<ErrorCollector>.Instance.Add(dex, DalnoNor.MessageStatus.Error, null);
                }


                Intent intent = null;
                try
                {
                    // The Intent carries the same URI with the same grant flags; Kitkat is level
                    // 19, so the persistable flag follows the same rule as the grant above.
                    intent = new Intent("android.intent.action.OPEN_DOCUMENT", AndroidX.Core.Content.FileProvider.GetUriForFile(Service.ApplicationContext, "beldadex.appchim.fileprovider", localFile));
                    intent.AddFlags(ActivityFlags.GrantReadUriPermission);
                    intent.AddFlags(ActivityFlags.GrantWriteUriPermission);
                    if (global::Android.OS.Build.VERSION.SdkInt > Android.OS.BuildVersionCodes.Kitkat)
                    {
                        intent.AddFlags(ActivityFlags.GrantPersistableUriPermission);
                    }
                }
                catch (System.Exception dex)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(dex, DalnoNor.MessageStatus.Error, null);
                    Log.Debug(TAG + "7", "Intent Error");

                }

                // If building the Intent failed, null is stored under "url" and the reply is still
                // sent.
                bundle.PutParcelable("url", intent);
                Android.OS.Message response = Android.OS.Message.Obtain(null, 10100);
                response.Data = bundle;

                return response;
            }
            catch (System.Exception ex)
            {
                Log.Error(TAG + "1", ex.Message);

                return null;
            }


        }

        /// <summary>
        /// Unknown codes fall through to the base Handler. Exceptions thrown by any branch are
        /// caught here, so the looper keeps processing later messages.
        /// </summary>
        public override void HandleMessage(Android.OS.Message msg)
        {
            try
            {
                int messageType = msg.What;
                Log.Debug(TAG, $"Message type: {messageType}.");

                switch (messageType)
                {
                    case 9000:
                        ReplyWithDataList(msg);
                        break;
                    case 10000:
                        Log.Info(TAG, "External request for a file-uri.");
                        ReplyWithFileUriTo(msg);
                        break;
                    case 10001:
                        Log.Info(TAG, "External request for Config.txt");
                        ReplyWithStringFromFile(msg);
                        break;
                    default:
                        Log.Warn(TAG, $"Unknown messageType, ignoring the value {messageType}.");
                        base.HandleMessage(msg);
                        break;
                }
            }
            catch (System.Exception ex)
            {
                Log.Error(TAG + "2", ex.Message);
            }


        }

            /// <summary>
            /// Handles code 9000. It replies with code 9001 carrying the absolute paths of all
            /// files under FilesDir, searched recursively and not limited to AppChim, as the string
            /// array "data".
            /// </summary>
            private void ReplyWithDataList(Message msg)
        {
            Messenger replyTo = msg.ReplyTo;

            if (replyTo == null)
            {
                Log.Wtf(TAG, "No Messenger instance - can't reply!");
                return;
            }

            // Never assigned, so the log lines below always show an empty name.
            string filename = "";
            Log.Debug(TAG, "Build Response");

            // Returns null if FilesDir cannot be listed; the exception is logged inside
            // BuildDataListResponse.
            Message resp = BuildDataListResponse();

            try
            {
                replyTo.Send(resp);
                Log.Debug(TAG, $"Sent '{filename}' via a Message to the client.");
            }
            catch (RemoteException ex)
            {
                Log.Error(TAG + "3", ex, $"There was a problem trying to send '${filename}' to the client.");
            }
        }

    Message BuildDataListResponse()
        {
            try
            {
                Bundle bundle = new Bundle();

                List<string> datasets = new List<string>();

                DirectoryList(datasets, Service.FilesDir.AbsolutePath);

                bundle.PutStringArray("data", datasets.ToArray());

                Message response = Message.Obtain(null, 9001);
                response.Data = bundle;

                return response;


            }
            catch (System.Exception ex)
            {
                Log.Error(TAG, ex.Message);

                return null;
            }


        }


        /// <summary>
        /// Walks depth first, adding a directory's files before descending into its subdirectories,
        /// all into the shared list. For example, files/a.txt and files/AppChim/b.txt give
        /// ".../files/a.txt" and then ".../files/AppChim/b.txt". Order among siblings follows the
        /// enumeration order of GetFiles and GetDirectories. A missing start directory throws, and
        /// BuildDataListResponse catches it.
        /// </summary>
        void DirectoryList(List<string> filespaths, string path)
        {

            DirectoryInfo dir = new DirectoryInfo(path);

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException("Source directory does not exist or could not be found: " );
            }

            DirectoryInfo[] dirs = dir.GetDirectories();

            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                // Gives the same absolute path as file.FullName.
                string dest = Path.Combine(dir.FullName, file.Name);
                filespaths.Add(dest);
            }


            foreach (DirectoryInfo box in dirs)
            {

                DirectoryList(filespaths, box.FullName);
            }
        }

    }
}
