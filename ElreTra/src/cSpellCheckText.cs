/*
 * Wraps rows of the SpellCheckText table as a cursor-style record set. Each load runs a SELECT
 * into a DataSet, and iRowPointer marks the current row. ItemSet copies that row into mtProps,
 * which the properties read and write. Commit, delete and mass update build text commands for
 * stored procedures. All instances share one static connection and transaction in BOGlobals: Login
 * must set the credentials first. A connection opens on demand and closes after each call unless
 * BeginTrans has started a transaction. The Move methods only shift the pointer, so call ItemSet
 * afterwards to refresh the properties.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace ElreTra
{
    public class cSpellCheckText
    {
        //item properties and values
        private cSpellCheckTextStruct mtProps;
        /// <summary>
        /// Snapshot taken by Edit and MassEditStart, restored by Undo and MassEditEnd, and compared
        /// by bDirty; before any snapshot it holds default values (Guid.Empty ids, null CheckText).
        /// </summary>
        private cSpellCheckTextStruct mtSave;

        //object instancing data
        private int iRowPointer;
        private int iRowCount;
        /// <summary>
        /// Passed to every stored-procedure call; starts at 2.
        /// </summary>
        private int miAuditLevel;
        private enumSpellCheckText_ERRORCODES mlValidationCode;
        private string msValidationErrorText;
        /// <summary>
        /// Pipe-delimited names of columns set during mass edit; after setting CheckText then
        /// SpellCheckId it reads "|CheckText|SpellCheckId|".
        /// </summary>
        private string msMassUpdateList;
        private bool mbMassEditMode;
        /// <summary>
        /// User id sent to the stored procedures, copied from BOGlobals.glUID at construction, so
        /// later global changes reach only instances created afterwards.
        /// </summary>
        private int mlUID;
        private bool mbEdit;
        /// <summary>
        /// Result of the latest load, in a table named SpellCheckText; every load replaces it.
        /// </summary>
        private DataSet ds;


        //methods
        public void Blank()
        {
            // Clears the properties only; the row pointer is left where it is.
            BlankBase();
        }

        public void Load(string sCriteria, int lTop = 0)
        {
            // An lTop of 0 means no row limit.
            LoadBase(sCriteria, lTop);
        }

        public void Commit()
        {
            CommitBase();
        }

        public void Delete(bool bHardDelete = true)
        {
            // Acts on the record held in mtProps.
            DeleteBase(bHardDelete);
        }

        public void CriteriaDelete(string sCriteria, bool bHardDelete = true)
        {
            // Passes sCriteria to the delete procedure instead of selecting rows here.
            CriteriaDeleteBase(sCriteria, bHardDelete);
        }

        public bool bValid(string sNewLine = "\r\n")
        {
            // Returns true whatever the state; no check is made and mlValidationCode is not
            // changed.
            return (true);
        }

        public void LoadDeletes(DateTime dFrom, DateTime dTo)
        {
            // Replaces the current set with deleted rows taken from the zzSpellCheckText table.
            LoadDeletesBase(dFrom, dTo);
        }

        public void LoadInsertsUpdates(DateTime dFrom, DateTime dTo)
        {
            // Replaces the current set with live rows inserted or updated in the given range.
            LoadInsertsUpdatesBase(dFrom, dTo);
        }

        //constructor
        public cSpellCheckText()
        {
            // The pointer starts at -1, so EOF is true until a load finds rows.
            iRowPointer = -1;
            iRowCount = 0;
            miAuditLevel = 2;
            mlValidationCode = enumSpellCheckText_ERRORCODES.SPELLCHECKTEXT_OKAY;
            msValidationErrorText = "";
            msMassUpdateList = "";
            mbMassEditMode = false;
            mlUID = BOGlobals.glUID;
        }
        //login
        public void Login(string sServer, string sDatabase, string sUser, string sPassword)
        {
            // Writes the shared credentials and clears the shared connection and transaction
            // references, so the next call on any instance opens a fresh connection. Any open
            // transaction is neither committed nor rolled back here, so end it first.
            iRowPointer = -1;
            iRowCount = 0;
            miAuditLevel = 2;
            BOGlobals.conn = null;
            BOGlobals.trans = null;
            BOGlobals.gbInTransaction = false;
            BOGlobals.gbTransactionError = false;
            BOGlobals.gsServer = sServer;
            BOGlobals.gsDatabase = sDatabase;
            BOGlobals.gsUser = sUser;
            BOGlobals.gsPassword = sPassword;
        }

        //internal methods
        private void LoadBase(string sCriteria, int lTop = 0)
        {

            // Opens the shared connection only if none exists, building the connection string from
            // the credentials that Login stored.
            if (BOGlobals.conn == null)
            {
                BOGlobals.conn = new SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
                BOGlobals.conn.Open();
            }

            SqlDataAdapter da;
            SqlCommand cmd;
            // Inside a transaction each command must carry BOGlobals.trans, because SqlClient
            // refuses commands on a connection with a pending local transaction unless they are
            // enlisted.
            if (!BOGlobals.gbInTransaction)
            {
                // An empty sCriteria omits WHERE and an lTop of 0 omits TOP. Load("CheckText IS
                // NULL", 5) becomes "SELECT TOP 5 SpellCheckTextId, SpellCheckId, CheckText FROM
                // SpellCheckText WHERE CheckText IS NULL". sCriteria goes in as raw SQL, so the
                // caller must quote its own values.
                if (sCriteria == "")
                {
                    if (lTop == 0)
                    {
                        cmd = new SqlCommand("SELECT " + LoadFields() + " FROM SpellCheckText", BOGlobals.conn);
                        da = new SqlDataAdapter(cmd);
                    }
                    else
                    {
                        cmd = new SqlCommand("SELECT TOP " + lTop.ToString() + " " + LoadFields() + " FROM SpellCheckText", BOGlobals.conn);
                        da = new SqlDataAdapter(cmd);
                    }
                }
                else
                {
                    if (lTop == 0)
                    {
                        cmd = new SqlCommand("SELECT " + LoadFields() + " FROM SpellCheckText WHERE " + sCriteria, BOGlobals.conn);
                        da = new SqlDataAdapter(cmd);
                    }
                    else
                    {
                        cmd = new SqlCommand("SELECT TOP " + lTop.ToString() + " " + LoadFields() + " FROM SpellCheckText WHERE " + sCriteria, BOGlobals.conn);
                        da = new SqlDataAdapter(cmd);
                    }
                }
            }
            else
            {
                if (sCriteria == "")
                {
                    if (lTop == 0)
                    {
                        cmd = new SqlCommand("SELECT " + LoadFields() + " FROM SpellCheckText", BOGlobals.conn, BOGlobals.trans);
                        da = new SqlDataAdapter(cmd);
                    }
                    else
                    {
                        cmd = new SqlCommand("SELECT TOP " + lTop.ToString() + " " + LoadFields() + " FROM SpellCheckText", BOGlobals.conn, BOGlobals.trans);
                        da = new SqlDataAdapter(cmd);
                    }
                }
                else
                {
                    if (lTop == 0)
                    {
                        cmd = new SqlCommand("SELECT " + LoadFields() + " FROM SpellCheckText WHERE " + sCriteria, BOGlobals.conn, BOGlobals.trans);
                        da = new SqlDataAdapter(cmd);
                    }
                    else
                    {
                        cmd = new SqlCommand("SELECT TOP " + lTop.ToString() + " " + LoadFields() + " FROM SpellCheckText WHERE " + sCriteria, BOGlobals.conn, BOGlobals.trans);
                        da = new SqlDataAdapter(cmd);
                    }
                }
            }


            ds = new DataSet();
            da.Fill(ds, "SpellCheckText");

            iRowCount = ds.Tables["SpellCheckText"].Rows.Count;

            // With rows the pointer goes to 0 and ItemSet copies row 0; with none it goes to -1
            // and ItemSet blanks the properties.
            if (iRowCount != 0)
            {
                //at least one row exists in recordset, so load corresponding item properties into public variables
                iRowPointer = 0;
                ItemSet();
            }
            else
            {
                //no rows so rowpointer must be -1
                iRowPointer = -1;
                ItemSet();
            }

            // Undo stops working until Edit is called again, but mtSave is kept, so bDirty still
            // compares against the earlier snapshot.
            mbEdit = false;
            mlValidationCode = enumSpellCheckText_ERRORCODES.SPELLCHECKTEXT_OKAY;  //load works when others have failed so this should be reallowed

            // Outside a transaction the connection lives only for this call; inside one it stays
            // open for CommitTrans or RollbackTrans.
            if (!BOGlobals.gbInTransaction)
            {
                BOGlobals.conn.Close();
                BOGlobals.conn = null;
            }

        }
        //instance management functions
        public void ItemSet()
        {
            // Must follow any Move call to refresh the properties; a pointer of -1 or past the end
            // blanks them instead of reading.
            if (iRowPointer == -1 || iRowPointer > iRowCount - 1)
            {
                Blank();
            }
            else
            {
                // A DBNull id gives "" from ToString and becomes Guid.Empty; otherwise the boxed
                // Guid is cast. A null CheckText likewise becomes "".
                mtProps.SpellCheckTextId = (ds.Tables["SpellCheckText"].Rows[iRowPointer]["SpellCheckTextId"].ToString() == "" ? System.Guid.Empty : (System.Guid)ds.Tables["SpellCheckText"].Rows[iRowPointer]["SpellCheckTextId"]);
                mtProps.SpellCheckId = (ds.Tables["SpellCheckText"].Rows[iRowPointer]["SpellCheckId"].ToString() == "" ? System.Guid.Empty : (System.Guid)ds.Tables["SpellCheckText"].Rows[iRowPointer]["SpellCheckId"]);
                mtProps.CheckText = ds.Tables["SpellCheckText"].Rows[iRowPointer]["CheckText"].ToString();
            }

        }
        private void BlankBase()
        {
            mtProps.SpellCheckTextId = System.Guid.Empty;
            mtProps.SpellCheckId = System.Guid.Empty;
            mtProps.CheckText = "";
        }
        public bool EOF()
        {
            if (iRowPointer == -1 || iRowPointer > iRowCount - 1)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        public void MoveNext()
        {
            // Moves only from a real row, so -1 stays -1. With 3 rows, pointer 2 becomes 3 and EOF
            // turns true, and a further call leaves it at 3. ItemSet is not called.
            if (iRowPointer != -1 && iRowPointer <= iRowCount - 1)
            {
                iRowPointer = iRowPointer + 1;
            }

        }

        /// <summary>
        /// Each setter also logs the column name, which counts only in mass-edit mode.
        /// </summary>
        public System.Guid SpellCheckTextId { get => mtProps.SpellCheckTextId; set { mtProps.SpellCheckTextId = value; MassEditRecord("SpellCheckTextId"); } }

        public System.Guid SpellCheckId { get => mtProps.SpellCheckId; set { mtProps.SpellCheckId = value; MassEditRecord("SpellCheckId"); } }

        public string CheckText { get => mtProps.CheckText; set { mtProps.CheckText = value; MassEditRecord("CheckText"); } }

        public string TableName { get => "SpellCheckText"; }

        public void MoveFirst()
        {
            // Pointer only; call ItemSet to load the row.
            if (iRowCount != 0) { iRowPointer = 0; } else { iRowPointer = -1; }
        }

        public void MoveLast()
        {
            if (iRowCount != 0) { iRowPointer = iRowCount - 1; } else { iRowPointer = -1; }
        }


        public void MovePrevious()
        {
            // From 0 or -1 the pointer goes to -1. From iRowCount it steps back to the last row:
            // with 3 rows, 3 becomes 2. Values above iRowCount are left alone.
            if (iRowPointer <= 0) { iRowPointer = -1; } else { if (iRowPointer <= iRowCount) { iRowPointer = iRowPointer - 1; } }
        }

        public void MoveToSlot(int lSlot)
        {
            // Accepts -1 up to iRowCount inclusive, so a slot can be before-first or past-end.
            // Values outside that range are ignored without error.
            if (lSlot >= -1 && lSlot <= iRowCount) iRowPointer = lSlot;
        }

        public int GetCurrentListItem()
        {
            return iRowPointer;
        }

        public void SetCurrentListItem(int lNew)
        {
            MoveToSlot(lNew);
        }

        /// <summary>
        /// Has no body; a call changes nothing.
        /// </summary>
        public void GetListItem(int lId, string sItem)
        {
        }

        public void SetAuditLevel(int lSet)
        {
            miAuditLevel = lSet;
        }

        public int iAuditLevel()
        {
            return (miAuditLevel);
        }

        public void Edit()
        {
            // Struct assignment copies both Guids and the CheckText reference; strings are
            // immutable, so later edits do not change the snapshot.
            mtSave = mtProps;
            mbEdit = true;
        }

        public void Undo()
        {
            // Has an effect only after Edit or MassEditStart; any load clears mbEdit.
            if (mbEdit) mtProps = mtSave;
        }

        public bool bDirty()
        {
            // ValueType.Equals compares the struct field by field, so CheckText is compared by
            // value, not by reference.
            return (!mtProps.Equals(mtSave));
        }

        public bool bNew()
        {
            // An unsaved record has a Guid.Empty id; CommitBase replaces it with the id the
            // procedure returns.
            return (mtProps.SpellCheckTextId == System.Guid.Empty);
        }

        public string ValidationErrorText { get => msValidationErrorText; }

        public enumSpellCheckText_ERRORCODES ErrorCode { get => mlValidationCode; }

        //Private Support Funcs
        private string sDbFormat(string asName)
        {
            // Turns one column's value into SQL literal text. Guids are quoted; CheckText is
            // trimmed, sent as Null when blank, and has single quotes doubled, so " it's " becomes
            // 'it''s'. An unknown name gives "".
            switch (asName)
            {
                case "SpellCheckTextId":
                    {
                        return ("'" + mtProps.SpellCheckTextId.ToString() + "'");
                    }

                case "SpellCheckId":
                    {
                        return ("'" + mtProps.SpellCheckId.ToString() + "'");
                    }

                case "CheckText":
                    {
                        if (mtProps.CheckText.Trim() == "") return ("Null");
                        return ("'" + mtProps.CheckText.Trim().Replace("'", "''") + "'");
                    }
            }

            return "";
        }




        /// <summary>
        /// Value order must match InsertFields and the procedure's parameters after the id;
        /// SpellCheckTextId is left out because callers pass it separately.
        /// </summary>
        private string InsertValues()
        {
            string tcInsertValues = "";
            tcInsertValues = tcInsertValues + sDbFormat("SpellCheckId") + ", ";
            tcInsertValues = tcInsertValues + sDbFormat("CheckText");
            return tcInsertValues;
        }

        private string InsertFields()
        {
            string tcInsertFields = "";
            tcInsertFields = tcInsertFields + "SpellCheckId, ";
            tcInsertFields = tcInsertFields + "CheckText";
            return tcInsertFields;
        }

        /// <summary>
        /// Column list used by every SELECT and by ColumnHeading; ItemSet reads columns by name,
        /// not by position.
        /// </summary>
        private string LoadFields()
        {
            string tcLoadFields = "";
            tcLoadFields = tcLoadFields + "SpellCheckTextId, ";
            tcLoadFields = tcLoadFields + "SpellCheckId, ";
            tcLoadFields = tcLoadFields + "CheckText";
            return tcLoadFields;
        }

        private void CommitBase()
        {
            if (BOGlobals.conn == null)
            {
                BOGlobals.conn = new SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
                BOGlobals.conn.Open();
            }

            // Sends the id (Guid.Empty for a new record), then SpellCheckId, CheckText, the audit
            // level, an empty criteria string and the user id, in that order.
            string tcCmd = string.Format("exec zsp_SpellCheckTextCommit '{0}', {1}, {2}, '', {3}", mtProps.SpellCheckTextId.ToString(), InsertValues(), miAuditLevel, mlUID.ToString());

            SqlCommand cmd;
            if (!BOGlobals.gbInTransaction) cmd = new SqlCommand(tcCmd, BOGlobals.conn); else cmd = new SqlCommand(tcCmd, BOGlobals.conn, BOGlobals.trans);

            using (SqlDataReader dr = cmd.ExecuteReader())
            {
                // The first column of the first row returned becomes the record's id; if no row
                // comes back the id is unchanged.
                if (dr.Read())
                    mtProps.SpellCheckTextId = dr.GetGuid(0);
            }

            if (!BOGlobals.gbInTransaction)
            {
                BOGlobals.conn.Close();
                BOGlobals.conn = null;
            }
        }

        private void DeleteBase(bool bHardDelete = true)
        {
            // Only a pointer of -1 skips the call; otherwise the id and values sent come from
            // mtProps, not from the DataSet row.
            if (iRowPointer == -1)
                return;

            string tcCmd;
            string tcHardDelete = bHardDelete ? "1" : "0";

            if (BOGlobals.conn == null)
            {
                BOGlobals.conn = new SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
                BOGlobals.conn.Open();
            }

            // The argument order differs from commit: the user id comes before the empty criteria,
            // and the hard-delete flag (1 or 0) comes last.
            tcCmd = string.Format("exec zsp_SpellCheckTextDelete '{0}', {1}, {2}, {3}, '', {4}", mtProps.SpellCheckTextId.ToString(), InsertValues(), miAuditLevel, mlUID.ToString(), tcHardDelete);
            SqlCommand cmd;
            if (!BOGlobals.gbInTransaction) cmd = new SqlCommand(tcCmd, BOGlobals.conn); else cmd = new SqlCommand(tcCmd, BOGlobals.conn, BOGlobals.trans);


            cmd.ExecuteNonQuery();

            if (!BOGlobals.gbInTransaction)
            {
                BOGlobals.conn.Close();
                BOGlobals.conn = null;
            }

        }

        private void CriteriaDeleteBase(string sCriteria, bool bHardDelete = true)
        {
            string tcCmd;
            string tcHardDelete = bHardDelete ? "1" : "0";

            if (BOGlobals.conn == null)
            {
                BOGlobals.conn = new SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
                BOGlobals.conn.Open();
            }

            // sCriteria is wrapped in quotes with its single quotes doubled, so the procedure
            // receives it as one string literal; the current mtProps id and values are sent as
            // well.
            tcCmd = string.Format("exec zsp_SpellCheckTextDelete '{0}', {1}, {2}, {3}, '{4}', {5}", mtProps.SpellCheckTextId.ToString(), InsertValues(), miAuditLevel, mlUID.ToString(), sCriteria.Replace("'","''"), tcHardDelete);
            SqlCommand cmd;
            if (!BOGlobals.gbInTransaction) cmd = new SqlCommand(tcCmd, BOGlobals.conn); else cmd = new SqlCommand(tcCmd, BOGlobals.conn, BOGlobals.trans);

            cmd.ExecuteNonQuery();

            if (!BOGlobals.gbInTransaction)
            {
                BOGlobals.conn.Close();
                BOGlobals.conn = null;
            }

        }

        /// <summary>
        /// Starting with "|" lets MassEditRecord find any column by searching for "|name|".
        /// </summary>
        public void MassEditStart()
        {
            mtSave = mtProps;
            mbEdit = true;
            msMassUpdateList = "|";
            mbMassEditMode = true;
        }

        public void MassEditEnd()
        {
            // Restores the snapshot, so values set during mass edit are discarded from this
            // object; call MassEditCommit before this.
            mtProps = mtSave;
            mbEdit = false;
            msMassUpdateList = "";
            mbMassEditMode = false;
        }

        private void MassEditRecord(string sColumn)
        {
            if (mbMassEditMode)
            {
                // The surrounding pipes keep "|SpellCheckId|" from matching inside
                // "|SpellCheckTextId|", and each column is added only once.
                if (!msMassUpdateList.Contains("|" + sColumn + "|"))
                {
                    msMassUpdateList = msMassUpdateList + sColumn + "|";
                }
            }

        }



        /// <summary>
        /// Columns not logged in msMassUpdateList are sent as NULL. If only CheckText was set to
        /// "abc", the command is "exec zsp_SpellCheckTextCommit NULL, NULL, 'abc', 2,
        /// '&lt;criteria&gt;', &lt;uid&gt;". Without MassEditStart the list is empty, so every
        /// column goes as NULL.
        /// </summary>
        public void MassEditCommit(string sCriteria)
        {
            string tcCmd = "exec zsp_SpellCheckTextCommit ";
            tcCmd = tcCmd + (msMassUpdateList.Contains("|SpellCheckTextId|") ? sDbFormat("SpellCheckTextId") + ", " : "NULL, ");
            tcCmd = tcCmd + (msMassUpdateList.Contains("|SpellCheckId|") ? sDbFormat("SpellCheckId") + ", " : "NULL, ");
            tcCmd = tcCmd + (msMassUpdateList.Contains("|CheckText|") ? sDbFormat("CheckText") + ", " : "NULL, ");
            tcCmd = tcCmd + miAuditLevel.ToString() + ", '" + sCriteria.Replace("'","''") + "', " + mlUID.ToString();

            if (BOGlobals.conn == null)
            {
                BOGlobals.conn = new SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
                BOGlobals.conn.Open();
            }

            SqlCommand cmd;
            if (!BOGlobals.gbInTransaction) cmd = new SqlCommand(tcCmd, BOGlobals.conn); else cmd = new SqlCommand(tcCmd, BOGlobals.conn, BOGlobals.trans);

            cmd.ExecuteNonQuery();

            if (!BOGlobals.gbInTransaction)
            {
                BOGlobals.conn.Close();
                BOGlobals.conn = null;
            }

        }

        //transaction functions
        public void BeginTrans()
        {
            // Since the state is static in BOGlobals, only one transaction exists across all
            // instances, and a second call while one is open does nothing. Otherwise a new
            // connection replaces the conn reference.
            if (!BOGlobals.gbInTransaction)
            {
                BOGlobals.conn = new SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
                BOGlobals.conn.Open();
                BOGlobals.trans = BOGlobals.conn.BeginTransaction();
                BOGlobals.gbInTransaction = true;
                BOGlobals.gbTransactionError = false;
            }
        }

        public void CommitTrans()
        {
            // Does nothing when no transaction is open; otherwise it commits and closes the shared
            // connection.
            if (BOGlobals.gbInTransaction)
            {
                BOGlobals.trans.Commit();
                BOGlobals.trans = null;
                BOGlobals.conn.Close();
                BOGlobals.conn = null;
                BOGlobals.gbInTransaction = false;
            }
        }

        public void RollbackTrans()
        {
            if (BOGlobals.gbInTransaction)
            {
                // Discards all work since BeginTrans on every instance that shares the
                // transaction.
                BOGlobals.trans.Rollback();
                BOGlobals.trans = null;
                BOGlobals.conn.Close();
                BOGlobals.conn = null;
                BOGlobals.gbInTransaction = false;
            }
        }


        private void LoadDeletesBase(DateTime dFrom, DateTime dTo)
        {

            if (BOGlobals.conn == null)
            {
                BOGlobals.conn = new SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
                BOGlobals.conn.Open();
            }

            SqlDataAdapter da;
            SqlCommand cmd;
            if (!BOGlobals.gbInTransaction)
            {
                // Reads rows from the zzSpellCheckText table with action 'D' whose zzTs lies
                // strictly between dFrom and dTo, ordered by zzTs. The dates are written in
                // invariant culture as yyyy/MM/dd HH:mm:ss.fff, so machine locale does not change
                // the text.
                cmd = new SqlCommand("SELECT " + LoadFields() + " FROM zzSpellCheckText SpellCheckText WHERE zzAction = 'D' AND zzTs > '" + dFrom.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' AND zzTs < '" + dTo.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' ORDER BY zzTs", BOGlobals.conn);
            }
            else
            {
                cmd = new SqlCommand("SELECT " + LoadFields() + " FROM zzSpellCheckText SpellCheckText WHERE zzAction = 'D' AND zzTs > '" + dFrom.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' AND zzTs < '" + dTo.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' ORDER BY zzTs", BOGlobals.conn, BOGlobals.trans);
            }
            da = new SqlDataAdapter(cmd);

            ds = new DataSet();
            da.Fill(ds, "SpellCheckText");

            iRowCount = ds.Tables["SpellCheckText"].Rows.Count;

            // Same cursor setup as LoadBase: row 0 when rows were found, otherwise -1 with blanked
            // properties.
            if (iRowCount != 0)
            {
                //at least one row exists in recordset, so load corresponding item properties into public variables
                iRowPointer = 0;
                ItemSet();
            }
            else
            {
                //no rows so rowpointer must be -1
                iRowPointer = -1;
                ItemSet();
            }

            mbEdit = false;
            mlValidationCode = enumSpellCheckText_ERRORCODES.SPELLCHECKTEXT_OKAY;  //load works when others have failed so this should be reallowed

            if (!BOGlobals.gbInTransaction)
            {
                BOGlobals.conn.Close();
                BOGlobals.conn = null;
            }

        }

        private void LoadInsertsUpdatesBase(DateTime dFrom, DateTime dTo)
        {
            // Reuses LoadBase with a subquery, so the rows come from the live table for ids logged
            // with 'I' or 'U' in the range. Ids deleted since then return no row.
            LoadBase("SpellCheckTextId IN (SELECT SpellCheckTextId FROM zzSpellCheckText WHERE zzTs > '" + dFrom.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' AND zzTs < '" + dTo.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' AND zzAction IN ('I','U'))");
        }

        public string GetDeleteCommand()
        {
            // Builds the same text DeleteBase would send but with the hard-delete flag fixed at 0,
            // and does not run it; the Guid is formatted exactly as ToString gives it.
            return (string.Format("EXEC zsp_SpellCheckTextDelete '{0}', {1}, {2}, {3},'',0", mtProps.SpellCheckTextId, InsertValues(), miAuditLevel, mlUID));
        }

        public string GetCommitCommand()
        {
            // Returns the text CommitBase would run, without executing it.
            return (string.Format("EXEC zsp_SpellCheckTextCommit '{0}', {1}, {2}, '', {3}", mtProps.SpellCheckTextId, InsertValues(), miAuditLevel, mlUID));
        }

        public int ListCount()
        {
            return iRowCount;

        }

        /// <summary>
        /// With bGlobal the id also becomes the default for instances constructed later; existing
        /// instances keep their own copy.
        /// </summary>
        public void SetUserID(int lUID, bool bGlobal = false)
        {
            mlUID = lUID;
            if (bGlobal) BOGlobals.glUID = lUID;
        }

        public int UserID { get => mlUID; }

        public int GlobalUserID { get => BOGlobals.glUID; }

        public string ColumnHeading()
        {
            // Gives "SpellCheckTextId\tSpellCheckId\tCheckText".
            return LoadFields().Replace(", ", "\t");
        }

        /// <summary>
        /// Builds one tab-separated row. Values are joined with a {tab} placeholder so tabs inside
        /// the text can be removed before the real separators go in. CRLF becomes &lt;LF&gt; and
        /// all single quotes are stripped, so a CheckText of it's (formatted as 'it''s') comes out
        /// as its, and a blank CheckText appears as Null.
        /// </summary>
        public string ColumnList()
        {
            string tcList = "";
            tcList = mtProps.SpellCheckTextId.ToString() + "{tab}" + string.Join("{tab}", Array.ConvertAll(InsertFields().Split(new[] { ", " }, StringSplitOptions.None), sDbFormat));
            tcList = tcList.Replace("\r\n", "<LF>");
            tcList = tcList.Replace("\t", "");
            tcList = tcList.Replace("'", "");
            tcList = tcList.Replace("{tab}", "\t");
            return tcList;
        }

        /// <summary>
        /// Has no body; no property is set.
        /// </summary>
        public void UiToObj(string asName, string asValue, bool bMassUpdateMode = false)
        {

        }
        /// <summary>
        /// Has no body.
        /// </summary>
        public void Initialize()
        {

        }
        /// <summary>
        /// Both read shared static state, so they report the transaction status seen by every
        /// instance.
        /// </summary>
        public bool bInTransaction { get => BOGlobals.gbInTransaction; }
        public bool bTransactionError { get => BOGlobals.gbTransactionError; }
    }
}
