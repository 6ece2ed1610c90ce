namespace PDF.Engine.Interfaces
{
  using System;
  using MeldaVex.DBConnection;

  /// <summary>
  /// Pairs the list read from the database with the list the parser works on. Reset, IsChanged and
  /// Update act on the record list.
  /// </summary>
  public interface IParserRecordSet
  {
    string TableName { get; }

    IRecBase GetNewRecord(int recNr, string parameter);

    IRecordList GetDbList { get; }

    IRecordList GetParserList { get; }

    Type GetRecordType();

    /// <summary>
    /// Calls the reset function in the recordlist.
    /// </summary>
    void Reset();

    /// <summary>
    /// Gets a value indecation if a list is changed.
    /// </summary>
    bool IsChanged { get; }

    void AddClonedRecord(IRecBase recBase);

    /// <summary>
    /// Updates the recordlist.
    /// </summary>
    /// <param name="trans"></param>
    /// <returns></returns>
    bool Update(IDataTransaction trans);
  }
}
