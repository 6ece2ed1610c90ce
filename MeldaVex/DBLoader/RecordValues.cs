/*
 * A serializable record holding one named value of any type.
 */
using System;
using MeldaVex.DBConnection;

namespace MeldaVex.DBLoader;

[Serializable]
public class RecordValues : RecordBase
{
    public string? Name { get; set; }

    public object? Value { get; set; }
}
