namespace LorleVel
{
	public delegate void DataChangeEventHandler(object sender, DataChangeEventArgs e);
	/// <summary>
	/// Handlers answer through e.Value; if no handler sets it, it stays null.
	/// </summary>
	public delegate void GetObjectEventHandler(object sender, GetObjectEventArgs e);

	// Ereignisargumente für FileTransfer
	#region FileTransferCompletedEventArgs

    // Ereignis löst Task mit Antwort aus
    public delegate void FileTransferCompletedEventHandler(object sender, FileTransferCompletedEventArgs e);
	#endregion

	#region TransferCompletedEventArgs

	// Ereignisargumente für Transferabschluß
  
    public delegate void TransferCompletedEventHandler(object sender, TransferCompletedEventArgs e);

	#endregion

	#region StatusChange

	// Ereignisargumente für Statusänderung			
    public delegate void StatusChangedEventHandler(object sender, StatusChangedEventArgs e);

	// Statusmeldungen im Format Nachricht + Wert
    public delegate void StatusMessageEventHandler(object sender, StatusMessageEventArgs e);

	// Statusmeldung an Service-Control
	public enum StatusMessageTyp
	{
		/// <summary>
		/// None is value 0, the default of an unset field.
		/// </summary>
		None,
		Service,//z.B. Menue-Clicks
		Progresss,//Wertänderungen metric
		ApplicationInfo,
		Notification,
		Error,
		ServiceStart
	}
	#endregion

}
