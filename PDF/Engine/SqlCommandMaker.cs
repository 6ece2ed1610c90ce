/*
 * Builds a parameterised SqlCommand from SQL text by finding each '@' and binding the template
 * field of the same name as a parameter. A name runs from after the '@' to the next space, comma,
 * parenthesis, CR, LF or tab, or to the end of the text; for example, "WHERE ID=@KEY)" binds the
 * field KEY. Names with no matching field, or whose field has no VALUE, stay unbound.
 */
using System.Collections.Generic;
using System.Linq;
using PDF.Parser.Interfaces;
using MeldaVex.DBConnection;

namespace PDF.Engine
{
  public static class SqlCommandMaker
  {

    public static SqlCommand GetSqlCommand(string sql, List<TemplateField> entries)
    {
      var resSql = new SqlCommand(sql);
      int startpos = -1;
      do
      {
        startpos = sql.IndexOf('@', startpos + 1);
        if (startpos > 0)
        {
          if (!MakeParameter(resSql, startpos, entries))
            return null;
        }
      } while (startpos > 0);

      return resSql;
    }

    private static bool MakeParameter(SqlCommand sqlCommand, int position, List<TemplateField> entries)
    {
      int stopPos = sqlCommand.Sql.IndexOfAny(new[] { ' ', ',', '(', ')', '\r', '\n', '\t' }, position);
      string fieldName = stopPos < 0 ? sqlCommand.Sql.Substring(position + 1) : sqlCommand.Sql.Substring(position + 1, stopPos - position - 1);
      var tf = entries.FirstOrDefault(p=>p.TemplateName.Equals(fieldName));
      if (tf == null)
        return true;

      object val;
      if (tf.CalculatedValues.TryGetValue("VALUE", out val))
      {
        object obj;
        // A null VALUE on a field flagged REQUIRED makes GetSqlCommand return null.
        if (val == null && tf.CalculatedValues.TryGetValue("REQUIRED", out obj) && System.Convert.ToBoolean(obj))
        {
          return false;
        }
        
        // Int values bind as Int32; everything else, including null, binds as String.
        if (val is int)
        {
          sqlCommand.Parameters.Add(new SqlParameterData("@" + fieldName, System.Data.DbType.Int32, val));
        }
        else if (val is string)
        {
          sqlCommand.Parameters.Add(new SqlParameterData("@" + fieldName, System.Data.DbType.String, val));
        }
        else 
        {
          sqlCommand.Parameters.Add(new SqlParameterData("@" + fieldName, System.Data.DbType.String, val));
        }
      }
      return true;
    }

  }
  
}
