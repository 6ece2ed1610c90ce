/*
 * Supplies the path, match code 15 and content URI for NextID, with no table entry or MIME type.
 */
namespace MiraVex
{
	using System;
	using Android.Net;
	using MeldaVex.DBConnection;

	/// <summary>
	/// Provider for next id
	/// </summary>
	public static class DBProviderNextId
	{
		public static string PATH = "NextID";
		public const int ID = 15;
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + SharedDBConsts.AUTHORITY + "/" + PATH);
	}
}
