/*
 * Builds log file names and writes status lines to .mss files in the LOG folder under a data path.
 * It converts single values to the text form used in exchange data and turns a command queue into
 * JSON. DeviceInformation is a serializable snapshot of a device's id and name, a fixed program
 * version string and the loader's database version. The two status writers and the JSON helper
 * swallow every exception, so callers get no error signal from them.
 */
using System.IO;
using System.Collections.Generic;
using System;
using System.Xml;
using BraneRa;
using Newtonsoft.Json;
using MeldaVex.DBConnection;
using LorleVel;

namespace MeldaVex.DBLoader;

[Serializable]
public class DeviceInformation
{
	public string DeviceName { get; set; }

	public string DeviceId { get; set; }

	public string ProgrammVersion { get; set; }

	public string DbVersion { get; set; }

	public DeviceInformation()
	{
	}

	public DeviceInformation(IDevInfo devInfo)
	{
		DeviceId = devInfo.Config.DeviceId;
		DeviceName = devInfo.Config.DeviceName;
		ProgrammVersion = "3.5.10";
		DbVersion = devInfo.DbLoader.DbVersion.ToString();
	}
}

public static class DataExchange
{
	/// <summary>
	/// The name is a prefix, the client name and a timestamp to the second. A server gets "0_" and
	/// a client "1_", so client "K1" gives "1_K1_" followed by yyyyMMddHHmmss. A null client name
	/// leaves the middle part empty.
	/// </summary>
	public static string CreateLogfileName(bool isServer, string? clientName)
	{
		string text = (isServer ? "0_" : "1_");
		return text + clientName + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");
	}

	public static string GetClientName(string fileName)
	{
		// Reads back the middle part of a name built by CreateLogfileName. A name with no
		// underscore gives an empty string.
		string[] array = fileName.Split('_');
		if (array.Length > 1)
		{
			return array[1];
		}
		return "";
	}

	public static void WriteStatusMessage(StatusMessage message)
	{
		try
		{
			using StreamWriter streamWriter = new StreamWriter(Path.Combine(Path.Combine(message.DataPath, "LOG"), CreateLogfileName(message.IsServer, message.ClientName) + ".mss"));
			streamWriter.WriteLine(message.Id.ToString() + ";" + message.ApplicationName + ";" + DateTime.Now.ToString("dd.MM.yyyy HH:mm") + ";" + message.Message);
		}
		catch
		{
		}
	}

	public static void WriteStatusEntries(StatusMessage message, List<StatusEntry> entries)
	{
		try
		{
			using StreamWriter streamWriter = new StreamWriter(Path.Combine(Path.Combine(message.DataPath, "LOG"), CreateLogfileName(message.IsServer, message.ClientName) + ".mss"));
			foreach (StatusEntry entry in entries)
			{
				streamWriter.WriteLine(entry.MessId.ToString() + ";" + message.ApplicationName + ";" + entry.Uhrzeit.ToString("dd.MM.yyyy HH:mm") + ";" + entry.Objekt + "*" + entry.Name + "*" + entry.Adresse + "*" + entry.Bearbeitung);
			}
		}
		catch (Exception)
		{
		}
	}

	public static string GetXmlString(object? value)
	{
		if (value == null || value == DBNull.Value)
		{
			return "[NULL]";
		}
		if (value is bool)
		{
			bool flag = (bool)value;
			if (!flag)
			{
				return "N";
			}
			return "J";
		}
		if (value.GetType() == typeof(byte[]))
		{
			return "[BLOB]" + Convert.ToBase64String((byte[])value);
		}
		if (value is DateTime)
		{
			return ((DateTime)value).ToString("dd.MM.yyyy HH:mm:ss");
		}
		if (value is float || value is double)
		{
			return value.ToString().Replace(',', '.');
		}
		using StringWriter stringWriter = new StringWriter();
		using XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter);
		xmlTextWriter.Formatting = System.Xml.Formatting.Indented;
		// Any other type is escaped as XML text, so "a<b" becomes "a&lt;b". Double quotes and
		// apostrophes are then turned into entities as well.
		xmlTextWriter.WriteString(value.ToString());
		xmlTextWriter.Flush();
		return stringWriter.ToString().Replace("\"", "&quot;").Replace("'", "&apos;");
	}

	public static string WriteXmlFromQueue(DataCommandQueue commandQueue)
	{
		try
		{
			string text = JsonConvert.SerializeObject(commandQueue);
			return text;
		}
		catch (Exception)
		{
			return "";
		}
	}
}
