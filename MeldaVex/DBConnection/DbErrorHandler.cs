/*
 * Records database exceptions in the order they occur, each wrapped in a DbError and optionally
 * tied to the record being processed, while keeping the newest exception separately for quick
 * access. GetErrorStack joins every recorded error's text into one string, one error per line.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace MeldaVex.DBConnection
{
    public class DbErrorHandler
    {
        private Exception lastException;

        public Exception LastException
        {
            get { return lastException; }
        }

        public List<DbError> Errors { get; } = new List<DbError>();

        public void WriteError(Exception exception)
        {
            lastException = exception;
            Errors.Add (new DbError (exception));
        }

        public void WriteError(Exception exception, IRecBase record)
        {
            lastException = exception;
            Errors.Add(new DbError(exception, record));
        }

        public string GetErrorStack()
        {
            var sb = new StringBuilder();
            foreach (var error in Errors)
            {
                sb.AppendLine(error.ToString());
            }
            return sb.ToString();
        }
    }
}
