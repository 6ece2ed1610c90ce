/*
 * Keeps a list of BefundChanges entries in BefundChanges.xml inside a data path, serialized with
 * XmlSerializer. UpdateChangedBefundList reads the file through GetChangedBefunde and adds an
 * entry unless one with the same id exists. It then rewrites the whole file through
 * WriteNewBefundList. Every method logs exceptions to ErrorCollector instead of throwing.
 */
using System.Xml.Serialization;
using System;
using System.Linq;
using BraneRa;
using System.Collections.Generic;
using System.IO;

namespace MeldaVex.DBLoader;

public class BefundChanges
{
    /// <summary>
    /// Parameterless constructor needed by XmlSerializer when it reads the list back.
    /// </summary>
    public BefundChanges()
    {}

    public BefundChanges(string name, string filename, int? id, string? objekt)
    {
        Name = name;
        Filename = filename;
        LastAccess = DateTime.Now;
        Id = id ?? 0;
        Objekt = objekt;
    }

    public string? Name { get; set; }

    public int Id { get; set; }

    public string? Objekt { get; set; }

    public string? Filename { get; set; }

    public DateTime? LastAccess { get; set; }
}

public static class HlpBefundListe
{
    public static void UpdateChangedBefundList(string dataPath, string name, string? fileName, int? id, string? objekt)
    {
        try
        {
            var fileNameList = Path.Combine(dataPath, "BefundChanges.xml");
            var existingLst = GetChangedBefunde(dataPath) ?? new List<BefundChanges>();
            // A null id never matches, because p.Id is an int, so such entries are always added
            // and stored with Id 0. An existing id leaves the list unchanged, but the file is
            // still rewritten.
            if (existingLst.FirstOrDefault(p => p.Id == id) == null)
            {
                existingLst.Add(new BefundChanges(name, fileName, id, objekt));
            }
            WriteNewBefundList(dataPath, existingLst);
        }
        catch (Exception ex)
        {
            SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Failed, null);
        }
    }

    public static List<BefundChanges>? GetChangedBefunde(string dataPath)
    {
        try
        {
            var fileName = Path.Combine(dataPath, "BefundChanges.xml");
            var lst = new List<BefundChanges>();
            if (File.Exists(fileName))
            {
                using (StreamReader streamReader = new StreamReader(fileName))
                {
                    var xmlSer = new XmlSerializer(typeof(List<BefundChanges>));
                    lst = (List<BefundChanges>?)xmlSer.Deserialize(streamReader) ?? new List<BefundChanges>();
                }
            }
            // A missing file yields an empty list. Null is returned only after a read or
            // deserialization error.
            return lst;
        }
        catch (Exception ex)
        {
            SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Failed, null);
        }

        return null;
    }

    public static void WriteNewBefundList(string dataPath, List<BefundChanges> newList)
    {
        try
        {
            var fileName = Path.Combine(dataPath, "BefundChanges.xml");
            // The old file is deleted first, and a new one is written only for a non-empty list.
            // An empty or null list therefore leaves no file, which GetChangedBefunde then reads
            // as an empty list.
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }

            if (newList != null && newList.Any())
            {
                var xmlSer = new XmlSerializer(typeof(List<BefundChanges>));
                using (StreamWriter streamWriter = new StreamWriter(fileName))
                {
                    xmlSer.Serialize(streamWriter, newList);
                }
            }

        }
        catch (Exception ex)
        {
            SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Failed, null);
        }
    }
}
