/*
 * Android answers to platform queries: the OS type is fixed to Android, and the application and
 * data directories both resolve to the AppChim folder under the app's private files directory.
 */
using System.IO;
using Android.App;
using Android.Widget;
using static LorleVel.UnitTypeDefs;

namespace MeldaVex.PlattformExtensions;

public static class MHWinExtensions
{
	public enum OsType
	{
		Pc,
		Mobile,
		Android,
		Apple
	}

	public enum RegType
	{
		CurrentUser,
		LocalMachine
	}

	public static OsType GetOsType()
	{
		return OsType.Android;
	}

	public static string GetApplicationPath()
	{
		return Path.Combine(Application.Context.FilesDir!.AbsolutePath, "AppChim");
	}

	public static string GetDataDir()
	{
		return Path.Combine(Application.Context.FilesDir!.AbsolutePath, "AppChim");          
	}

	/// <summary>
	/// Shows the message as a short toast; caption and mTyp are not used, the call never blocks and
	/// OK is always returned.
	/// </summary>
	public static DlgResult ShowMessage(this string message, string caption, MessageTyp mTyp)
	{
		var ctx = Application.Context;
		
		var tst = Toast.MakeText(ctx, message, ToastLength.Short);
		tst!.Show();
		
		return DlgResult.DialogResultOK;
	}
}
