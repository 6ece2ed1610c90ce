/*
 * Gives only the path, match code 16 and content URI for ConfigFile, with no MIME type or table
 * entry.
 */
namespace MiraVex
{
	using System;
	using Android.Net;
	using MeldaVex.DBConnection;

	/// <summary>
	/// Provider configuration file
	/// </summary>
	public static class DBProviderConfigFile
	{
		public static string PATH = "ConfigFile";
		public const int ID = 16;
		public static readonly Android.Net.Uri URI = Android.Net.Uri.Parse("content://" + SharedDBConsts.AUTHORITY + "/" + PATH);
	}
}
