using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using beldadex.appchim;

namespace MiraVex
{
	/// <summary>
	/// The app's one connection to the ContentProviderService of AppChim (bound by SharedContentServiceHelpers.StartService):
	/// requests shared files from it and hands the service's replies to their recipients.
	/// </summary>
	public class AndroidContentConnection : ContentProviderServiceConnection, IServiceConnection
	{
		#region Konstanten

		/// <summary>
		/// Message code of the request for a file's text, and of the service's reply with it ("data").
		/// </summary>
		public const int REQUEST_FILE_TEXT = 10001;

		#endregion Konstanten

		#region Felder

		/// <summary>
		/// Created on the first access to Instance.
		/// </summary>
		private static AndroidContentConnection instance;

		/// <summary>
		/// Requests made before the service was connected; they are sent when it is.
		/// </summary>
		private readonly Queue<Message> pendingRequests = new Queue<Message>();

		#endregion Felder

		#region Eigenschaften

		public static AndroidContentConnection Instance => instance ??= new AndroidContentConnection();

		/// <summary>
		/// The messenger that receives the service's replies to the app's activities (file URIs).
		/// </summary>
		public Messenger MessageReceiver { get; set; }

		#endregion Eigenschaften

		#region Methoden und Funktionen

		/// <summary>
		/// Requests the text of a file in AppChim's data folder; the recipient gets it with the service's reply.
		/// A request made before the service is connected waits until it is.
		/// </summary>
		/// <param name="file">the file, relative to AppChim's data folder</param>
		/// <param name="recipient">who gets the file's text</param>
		public void LoadFile(string file, ISharedFileRecipient recipient)
		{
			Message request = Message.Obtain(null, REQUEST_FILE_TEXT);
			request.Data.PutString("FILE", file);
			request.Data.PutString("PACKAGE", Application.Context.PackageName);
			// Each request gets its own reply handler, so a reply always reaches the file and
			// recipient it belongs to.
			request.ReplyTo = new Messenger(new SharedFileReplyHandler(file, recipient));

			// Requests made before the service is connected are queued, not dropped.
			if (IsConnected)
				Messenger.Send(request);
			else
				pendingRequests.Enqueue(request);
		}

		/// <summary>
		/// Because the class lists IServiceConnection again, interface calls map to this method
		/// although it hides the base one with new.
		/// </summary>
		public new void OnServiceConnected(ComponentName name, IBinder service)
		{
			// The base call comes first, and the queue is drained only while IsConnected is true,
			// in the order the requests were made.
			base.OnServiceConnected(name, service);

			while (IsConnected && pendingRequests.Count > 0)
				Messenger.Send(pendingRequests.Dequeue());
		}

		#endregion Methoden und Funktionen

		/// <summary>
		/// Receives the service's reply to one file request and hands the text to the request's recipient.
		/// </summary>
		private class SharedFileReplyHandler : Handler
		{
			private readonly string file;
			private readonly ISharedFileRecipient recipient;

			public SharedFileReplyHandler(string file, ISharedFileRecipient recipient)
			{
				this.file = file;
				this.recipient = recipient;
			}

			public override void HandleMessage(Message msg)
			{
				// Any other message code goes to the base handler, and the recipient gets nothing.
				if (msg.What == REQUEST_FILE_TEXT)
					recipient.SharedFileReceived(file, msg.Data.GetString("data"));
				else
					base.HandleMessage(msg);
			}
		}
	}
}
