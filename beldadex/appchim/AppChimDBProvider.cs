/*
 * Exposes one SQLite file, PChim.db in the SDF folder under the app data directory, to other
 * processes through an Android content provider. The provider keeps a single shared handle in
 * pChim. OnCreate opens it when the file exists, and Query codes 11 and 12 can open it later, so a
 * client that finds it closed should send one of those before any data call. Data codes in Query
 * run the caller's own SQL, while Insert, Update and Delete turn the matched code into a table
 * name from the DBProvider types. Control codes answer through an empty MatrixCursor whose single
 * column name carries the result. Exceptions go to the ErrorCollector singleton and become null, 0
 * or "false" instead of reaching the caller.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Android.Content;
using Android.Net;
using Android.Database;
using Android.Database.Sqlite;
using MeldaVex;
using MeldaVex.PlattformExtensions;
using MiraVex;
using ZenveDex;
using BraneRa;
using Android.OS;
using Java.Lang;
using LorleVel;
using Android.App;

namespace beldadex.appchim
{
    /// <summary>
    /// The authority must match the one used by the URIs that SharedDBConsts.BuildUriMatcher
    /// registers. The provider is exported, but callers in other apps still need the declared
    /// permission.
    /// </summary>
    [ContentProvider(new string[] { "beldadex.appchim" }, 
        Enabled = true, Exported = true, 
        Name = "beldadex.appchim.AppChimDBProvider",
        MultiProcess = false, Syncable = true,
        Permission = "beldadex.appchim.AppChimDBProvider.PERMISSION")]
    public class AppChimDBProvider : ContentProvider
    {


        // The expression body means a new matcher is built on every access, once per call here.
        // The numeric codes used in the switch statements below are whatever that builder assigns,
        // so changing its numbering changes the routing of every method.
        private static UriMatcher UriMatcher => SharedDBConsts.BuildUriMatcher();


        // Null until the database file exists and has been opened. Query, Insert, Update, Delete,
        // GetType and ApplyBatch all test it first and return early while it is null.
        private SQLiteDatabase pChim;

        public override bool OnCreate()
        {
            // Below Oreo no open is attempted here: OnCreate returns true and pChim stays null
            // until Query code 11 or 12 opens it.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Oreo)
            {
                try
                {


                    string database_path = Path.Combine(MHWinExtensions.GetDataDir(), "SDF", "PChim.db");

                    // A missing file is not an error: pChim stays null and OnCreate still reports
                    // success, leaving the open to a later code 11 or 12 query.
                    if (File.Exists(database_path))
                    {
                        pChim = SQLiteDatabase.OpenDatabase(database_path, null, DatabaseOpenFlags.ReadWrite);
                    }


                }
                catch (System.Exception dex)
                {
                    // Only a thrown exception makes OnCreate return false, which tells Android the
                    // provider failed to start.
                    SingletonProvider<ErrorCollector>.Instance.Add(dex, DalnoNor.MessageStatus.Error, null);
                    return false;
                }
            }


            return true;
        }

        public override ICursor Query(Android.Net.Uri uri, string[] projection, string selection,
                string[] selectionArgs, string sortOrder)
        {
            try
            {
                // An unregistered URI gives UriMatcher.NoMatch (-1), which reaches the default
                // branch. That branch throws, and the outer catch turns the throw into a null
                // cursor.
                switch (UriMatcher.Match(uri))
                {
                    // Every data code ends in the same call: the URI only decides whether the
                    // query is allowed. The selection string must be a complete SQL statement, and
                    // projection and sortOrder are ignored.
                    case 0:
                        return GetFromDatabase(selection, selectionArgs);

                    case 3:
                        return GetFromDatabase(selection, selectionArgs);

                    case 1:
                        return GetFromDatabase(selection, selectionArgs);

                    case 2:
                        return GetFromDatabase(selection, selectionArgs);

                    case 4:
                        return GetFromDatabase(selection, selectionArgs);

                    case 5:
                        return GetFromDatabase(selection, selectionArgs);

                    case 14:
                        return GetFromDatabase(selection, selectionArgs);

                    case 6:
                        return GetFromDatabase(selection, selectionArgs);

                    case 7:
                        return GetFromDatabase(selection, selectionArgs);

                    case 8:
                        return GetFromDatabase(selection, selectionArgs);
                    case 9:
                        return GetFromDatabase(selection, selectionArgs);
                    case 13:
                        return GetFromDatabase(selection, selectionArgs);
                    case 17:
                        return GetFromDatabase(selection, selectionArgs);
                    case 11:
                        // Status probe with three answers: "requestNewDB" when the folder or file
                        // is missing, "SetDB" when it had to open the file now, and "DBOk" when a
                        // handle was already open.
                        string fullPath = Path.Combine(MHWinExtensions.GetDataDir(), "SDF", "PChim.db");

                        ICursor retCursor;
                        if (!Directory.Exists(Path.Combine(MHWinExtensions.GetDataDir(), "SDF")) 
                            || !File.Exists(fullPath))
                        {
                            retCursor = new MatrixCursor(new string[] { "requestNewDB" });
                        }
                        else
                        {
                            if (pChim == null)
                            {
                                // If this open throws, the outer catch logs the exception and
                                // Query returns null instead of a status cursor.
                                pChim = SQLiteDatabase.OpenDatabase(fullPath, null, DatabaseOpenFlags.ReadWrite);
                                retCursor = new MatrixCursor(new string[] { "SetDB" });
                            }
                            else
                                retCursor = new MatrixCursor(new string[] { "DBOk" });
                        }

                        return retCursor;
                    // Forced open: unlike code 11, this assigns a new handle whenever the file
                    // exists, even if pChim was already set.
                    case 12:
                        try
                        {
                            string path = Path.Combine(MHWinExtensions.GetDataDir(), "SDF", "PChim.db");
                            if (Directory.Exists(Path.Combine(MHWinExtensions.GetDataDir(),"SDF")) && File.Exists(path))
                            {
                                pChim = SQLiteDatabase.OpenDatabase(path, null, DatabaseOpenFlags.ReadWrite);
                                retCursor = new MatrixCursor(new string[] { "true" });
                            }
                            else
                            {
                                retCursor = new MatrixCursor(new string[] { "false" });
                            }
                        }
                        catch(System.Exception dex)
                        {
                            Android.Util.Log.Error("AppChim", dex.Message);
                            // OpenDatabase threw before the assignment, so pChim keeps whatever
                            // value it had before this call.
                            retCursor = new MatrixCursor(new string[] { "false" });
                        }

                        return retCursor;

                    // The selection string is parsed as a short and passed to GetNextId, and the
                    // returned id becomes the column name. For example, selection "3" gives
                    // GetNextId(null, 3). A selection like "abc" throws a FormatException, whose
                    // message is returned as the column name instead, so the caller must tell an
                    // id from an error text. This branch does not use pChim.
                    case 15:
                        try
                        {
                            GlobalDbFunctions dbFuncs = SingletonProvider<GlobalDbFunctions>.Instance;

                            retCursor = new MatrixCursor(new string[] { dbFuncs.GetNextId(null, short.Parse(selection)).ToString() });
                        }
                        catch (System.Exception dex)
                        {
                            Android.Util.Log.Error("AppChim", dex.Message);
                            retCursor = new MatrixCursor(new string[] { dex.Message });
                        }

                        return retCursor;
                    case 16:
                        try
                        {
                            // Config.txt is read from the data directory itself, not from the SDF
                            // folder.
                            FileInfo fi = new FileInfo(Path.Combine(MHWinExtensions.GetDataDir(), "Config.txt"));

                            if (fi.Exists)
                            {
                                // Each entry of the list returned by ReadToList becomes one column
                                // name, so the caller reads the file contents from the cursor's
                                // column names.
                                retCursor = new MatrixCursor(fi.ReadToList().ToArray());
                            }
                            else
                            {
                                retCursor = new MatrixCursor(new string[] { "File not found" });
                            }
                        }
                        catch (System.Exception dex)
                        {
                            // Read errors come back as a one-column cursor named with the
                            // exception message, the same way as code 15.
                            retCursor = new MatrixCursor(new string[] { dex.Message });
                        }

                        return retCursor;

                    default:
                        throw new IllegalArgumentException("Unknown Uri: " + uri);
                }

            }
            catch (System.Exception dex)
            {
                // Catches the default-branch throw and open failures from code 11. The caller then
                // gets null and cannot tell an unknown URI from a failed query.
                SingletonProvider<ErrorCollector>.Instance.Add(dex, DalnoNor.MessageStatus.Error, null);
                return null;
            }
        }

        // Runs the selection as raw SQL with selectionArgs bound to its ? placeholders. It returns
        // null both when no database is open and when the SQL fails. In the second case the error
        // is logged first.
        private ICursor GetFromDatabase(string selection, string[] selectionArgs)
        {
            if (pChim == null)
                return null;

            try
            {
                return pChim.RawQuery(selection, selectionArgs);
            }
            catch (System.Exception dex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(dex, DalnoNor.MessageStatus.Error, null);
            }

            return null;
        }

        private Android.Net.Uri Insert(string table, string baseUri, ContentValues values)
        {
            if (pChim == null)
                return null;
            try
            {
                long id = pChim.InsertOrThrow(table, null, values);
                return Android.Net.Uri.Parse(baseUri + "/" + id);
            }
            catch (System.Exception dex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(dex, DalnoNor.MessageStatus.Error, null);
            }

            return null;
        }

        // The base implementation applies each operation through this provider's Insert, Update
        // and Delete. Every operation therefore sees the same pChim checks and routing. The whole
        // batch returns null when no database is open or any operation throws.
        public override ContentProviderResult[] ApplyBatch(IList<ContentProviderOperation> operations)
        {
            if (pChim == null)
                return null;

            try
            {
#pragma warning disable XA1001 // Wrong return type used for SERIALIZABLE method
                // The warning concerns the bound return type of the base method; the call itself
                // is unchanged.
                return base.ApplyBatch(operations);
#pragma warning restore XA1001 // Wrong return type used for SERIALIZABLE method
            }
            catch (System.Exception dex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(dex, DalnoNor.MessageStatus.Error, null);
            }

            return null;
        }

        // Returns null while no database is open, although the MIME strings do not depend on it.
        // Codes 11, 12, 13, 15, 16 and 18 have no entry here and fall to the default, so they also
        // give null.
        public override string GetType(Android.Net.Uri uri)
        {
            if (pChim == null)
                return null;

            try
            {
                switch (UriMatcher.Match(uri))
                {
                    case 0:
                        return "vnd.android.cursor.item/vnd.beldadex.appchim.Objekte";
                    case 3:
                        return "vnd.android.cursor.item/vnd.beldadex.appchim.Gebaeude";
                    case 1:
                        return "vnd.android.cursor.item/vnd.beldadex.appchim.Stockwerke";
                    case 2:
                        return "vnd.android.cursor.item/vnd.beldadex.appchim.Rauchfanggruppen";
                    case 4:
                        return "vnd.android.cursor.item/vnd.beldadex.appchim.Rauchfaenge";
                    case 14:
                        return "vnd.android.cursor.item/vnd.beldadex.appchim.Partei";
                    case 5:
                        return "vnd.android.cursor.item/vnd.beldadex.appchim.Feuerstaetten";
                    case 17:
                        return "vnd.android.cursor.item/vnd.beldadex.appchim.Sketches";
                    case 6:
                        return "vnd.android.cursor.item/vnd.beldadex.appchim.Version";
                    case 7:
                        return "vnd.android.cursor.item/vnd.beldadex.appchim.Land";
                    case 8:
                        return "vnd.android.cursor.item/vnd.beldadex.appchim.Arbitrary";
                    case 9:
                        return "vnd.android.cursor.item/vnd.beldadex.appchim.Schema";
                    default:
                        throw new IllegalArgumentException("Unknown Uri: " + uri);
                }
            }
            catch (System.Exception dex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(dex, DalnoNor.MessageStatus.Error, null);
                return null;
            }
        }

        // Has no null check of its own and relies on the public Delete having already checked
        // pChim.
        private int Delete(string table, string selection, string[] args)
        {
            return pChim.Delete(table, selection, args);
        }

        // Returns -1 when no database is open and 0 when routing or the delete fails. A result of
        // 0 is therefore also what a delete that matched no rows returns.
        public override int Delete(Android.Net.Uri uri,
                string selection, string[] selectionArgs)
        {
            if (pChim == null)
                return -1;

            string table;

            try
            {
                // Only the eight table codes can be deleted. Codes 6 to 9 and 13, which Query
                // accepts, are rejected here like an unknown URI.
                switch (UriMatcher.Match(uri))
                {
                    case 0:
                        table = DBProviderObjekte.TABLE.Td.Tablename;
                        break;
                    case 14:
                        table = DBProviderPartei.TABLE.Td.Tablename;
                        break;
                    case 3:
                        table = DBProviderGebaeude.TABLE.Td.Tablename;
                        break;
                    case 1:
                        table = DBProviderStockwerke.TABLE.Td.Tablename;
                        break;
                    case 2:
                        table = DBProviderRauchfanggruppen.TABLE.Td.Tablename;
                        break;
                    case 4:
                        table = DBProviderRauchfaenge.TABLE.Td.Tablename;
                        break;
                    case 5:
                        table = DBProviderFeuerstaetten.TABLE.Td.Tablename;
                        break;
                    case 17:
                        table = DBProviderSketch.TABLE.Td.Tablename;
                        break;

                    default:
                        throw new IllegalArgumentException("Unknown Uri: " + uri);
                }

                // A null selection deletes every row of the table, as with SQLiteDatabase.Delete.
                return Delete(table, selection, selectionArgs);
            }
            catch (System.Exception dex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(dex, DalnoNor.MessageStatus.Error, null);
                return 0;
            }
        }

        // Code 18 can be inserted into but has no case in Query, Update, Delete or GetType.
        public override Android.Net.Uri Insert(Android.Net.Uri uri, ContentValues values)
        {
            if (pChim == null)
                return null;

            try
            {
                switch (UriMatcher.Match(uri))
                {
                    case 0:
                        return Insert(DBProviderObjekte.TABLE.Td.Tablename, DBProviderObjekte.URI.ToString(), values);
                    case 3:
                        return Insert(DBProviderGebaeude.TABLE.Td.Tablename, DBProviderGebaeude.URI.ToString(), values);
                    case 14:
                        return Insert(DBProviderPartei.TABLE.Td.Tablename, DBProviderPartei.URI.ToString(), values);
                    case 1:
                        return Insert(DBProviderStockwerke.TABLE.Td.Tablename, DBProviderStockwerke.URI.ToString(), values);
                    case 2:
                        return Insert(DBProviderRauchfanggruppen.TABLE.Td.Tablename, DBProviderRauchfanggruppen.URI.ToString(), values);
                    case 4:
                        return Insert(DBProviderRauchfaenge.TABLE.Td.Tablename, DBProviderRauchfaenge.URI.ToString(), values);
                    case 5:
                        return Insert(DBProviderFeuerstaetten.TABLE.Td.Tablename, DBProviderFeuerstaetten.URI.ToString(), values);
                    case 17:
                        return Insert(DBProviderSketch.TABLE.Td.Tablename, DBProviderSketch.URI.ToString(), values);
                    case 18:
                        return Insert(DBProviderChanges.TABLE.Td.Tablename, DBProviderChanges.URI.ToString(), values);
                    default:
                        throw new IllegalArgumentException("Unknown Uri: " + uri);
                }
            }
            catch (System.Exception dex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(dex, DalnoNor.MessageStatus.Error, null);
            }
            return null;
        }

        // Allows the same table set as Delete and uses the same -1 and 0 return convention.
        public override int Update(Android.Net.Uri uri, ContentValues values,
                string selection, string[] selectionArgs)
        {
            if (pChim == null)
                return -1;

            string table;

            try
            {
                switch (UriMatcher.Match(uri))
                {
                    case 0:
                        table = DBProviderObjekte.TABLE.Td.Tablename;
                        break;
                    case 3:
                        table = DBProviderGebaeude.TABLE.Td.Tablename;
                        break;
                    case 14:
                        table = DBProviderPartei.TABLE.Td.Tablename;
                        break;
                    case 1:
                        table = DBProviderStockwerke.TABLE.Td.Tablename;
                        break;
                    case 2:
                        table = DBProviderRauchfanggruppen.TABLE.Td.Tablename;
                        break;
                    case 4:
                        table = DBProviderRauchfaenge.TABLE.Td.Tablename;
                        break;
                    case 5:
                        table = DBProviderFeuerstaetten.TABLE.Td.Tablename;
                        break;
                    case 17:
                        table = DBProviderSketch.TABLE.Td.Tablename;
                        break;
                    default:
                        throw new IllegalArgumentException("Unknown Uri: " + uri);
                }

                // The count is the number of rows that matched the selection and were changed. A
                // null selection updates every row in the table.
                int count = pChim.Update(table, values, selection, selectionArgs);
                return count;
            }
            catch (System.Exception dex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(dex, DalnoNor.MessageStatus.Error, null);
                return 0;
            }
        }

    }
}
