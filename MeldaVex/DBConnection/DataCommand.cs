/*
 * Copies an IDbCommand's SQL text and parameters into plain, settable objects. A queue object
 * holds a list of such copies, and an event-args type carries a requested database file name with
 * a settable retry flag.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace MeldaVex.DBConnection
{
  public class DataParameter
  { 
    public DataParameter() { }

    public DataParameter(IDataParameter cmdParameter)
    {
      Name = cmdParameter.ParameterName;
      DbType = cmdParameter.DbType;
      Value = cmdParameter.Value;
    }
    public string Name {get; set; }
    public DbType DbType { get; set; }
    public object Value { get; set; }
  }


  public class DataCommand
  {
    /// <summary>
    /// Leaves Parameter null; only the IDbCommand constructor creates the list.
    /// </summary>
    public DataCommand() { }
    
    public DataCommand(IDbCommand cmd)
    {
      Sql = cmd.CommandText;
      Parameter = new List<DataParameter>();
      for (int i = 0; i < cmd.Parameters.Count; i++)
      {
        IDataParameter parameter = (IDataParameter)cmd.Parameters[i];
        // Only parameters whose name occurs somewhere in the SQL are kept. The match is a
        // case-insensitive substring, so a name like @Id also matches inside @IdRange.
        if (Sql.IndexOf(parameter.ParameterName, StringComparison.InvariantCultureIgnoreCase) >= 0)
        { 
            Parameter.Add(new DataParameter(parameter));
        
        }
      }
    }
    public string Sql {get; set;}
    public List<DataParameter> Parameter {get; set;}
  }

  public class DataCommandQueue
  {
    public DataCommandQueue()
    {
      Commmands = new List<DataCommand>();
    }
    public List<DataCommand> Commmands { get; set; }
  }
  public class ChangeDbFileRequestEventArgs : EventArgs
  {
    public ChangeDbFileRequestEventArgs(string dbFileName)
    {
      DbFileName = dbFileName;
    }

    public string DbFileName { get; }
    public bool RetryChange { get; set; }
  }
}
