/*
 * Reads and writes SpellCheckCustom rows through one object that is both a record and a cursor. A
 * load fills a DataSet, the row pointer selects a row, and ItemSet copies that row into mtProps,
 * which the properties read and write. Saves and deletes send mtProps as literal SQL text to
 * stored procedures, and mass edits record which columns were set so that unset ones go as NULL.
 * Every database method shares the static connection, transaction and login values in BOGlobals.
 * Outside a transaction each call opens a connection if none exists and closes and clears it
 * afterwards; between BeginTrans and CommitTrans or RollbackTrans, all calls use one open
 * connection and transaction.
 */
namespace ElreTra
{
	using System;
	using System.Data;
	using System.Globalization;

	public class cSpellCheckCustom
	{
		/// <summary>
		/// Values of the current record; every property, sDbFormat and each save or delete read
		/// from here, not from the DataSet row.
		/// </summary>
		private cSpellCheckCustomStruct mtProps;
		/// <summary>
		/// Record stored by Edit or MassEditStart; Undo and MassEditEnd restore from it and bDirty
		/// compares against it.
		/// </summary>
		private cSpellCheckCustomStruct mtSave;
		/// <summary>
		/// Index of the current DataSet row: -1 for none, 0 to iRowCount-1 for a row, and iRowCount
		/// for one past the last row after MoveNext.
		/// </summary>
		private int iRowPointer;
		private int iRowCount;
		/// <summary>
		/// Passed as a number to the commit and delete procedures; set to 2 here and in Login.
		/// </summary>
		private int miAuditLevel;
		private enumSpellCheckCustom_ERRORCODES mlValidationCode;
		private string msValidationErrorText;
		/// <summary>
		/// Pipe-delimited names of columns set during a mass edit, such as |CustomText|Exclude|;
		/// each name sits between two pipes so lookups match whole names only.
		/// </summary>
		private string msMassUpdateList;
		private bool mbMassEditMode;
		/// <summary>
		/// User id sent in every commit and delete call; taken from BOGlobals.glUID at
		/// construction, so a later global change does not reach existing objects unless SetUserID
		/// is called on them.
		/// </summary>
		private int mlUID;
		private bool mbEdit;
		/// <summary>
		/// Last filled DataSet; Load, LoadDeletes and GetDictionary each replace it, so the cursor
		/// only sees the latest fill.
		/// </summary>
		private System.Data.DataSet ds;

		/////////////////////////////////////////////////////////
		// New code
		/////////////////////////////////////////////////////////

		public void Blank()
		{
			BlankBase();
		}


		public void Load(string sCriteria, int lTop = 0)
		{
			LoadBase(sCriteria, lTop);
		}

		public void Commit()
		{
			CommitBase();
		}

		public void Delete(bool bHardDelete = true)
		{
			DeleteBase(bHardDelete);
		}

		public void CriteriaDelete(string sCriteria, bool bHardDelete = true)
		{
			CriteriaDeleteBase(sCriteria, bHardDelete);
		}


		public bool bValid(string sNewLine = "\r\n")
		{
			return true;
		}

		public void LoadDeletes(System.DateTime dFrom, System.DateTime dTo)
		{
			LoadDeletesBase(dFrom, dTo);
		}

		public void LoadInsertsUpdates(System.DateTime dFrom, System.DateTime dTo)
		{
			LoadInsertsUpdatesBase(dFrom, dTo);
		}
		/// <summary>
		/// Runs ksp_SpellCheckUpdateDictionary with the text and user name as quoted literals,
		/// their single quotes doubled so a value like O'Neil stays one literal; a null user name
		/// is sent as an empty string.
		/// </summary>
		public void UpdateDictionary(string custom, string userName, int employeeId)
		{
			if (BOGlobals.conn == null)
			{
				BOGlobals.conn = new System.Data.SqlClient.SqlConnection("server="
					+ BOGlobals.gsServer
					+ ";database="
					+ BOGlobals.gsDatabase
					+ ";user="
					+ BOGlobals.gsUser
					+ ";password="
					+ BOGlobals.gsPassword
					);

				BOGlobals.conn.Open();
			}

			string sSQL = "exec ksp_SpellCheckUpdateDictionary '" + custom.Replace("'", "''") + "','" + (userName ?? "").Replace("'", "''") + "'," + employeeId.ToString();

			System.Data.SqlClient.SqlCommand cmd;

			// Inside a transaction the command must carry BOGlobals.trans, since SqlClient rejects
			// a command on a connection with a pending transaction unless the command is enlisted
			// in it.
			if (BOGlobals.gbInTransaction == false)
				cmd = new System.Data.SqlClient.SqlCommand(sSQL, BOGlobals.conn);
			else
				cmd = new System.Data.SqlClient.SqlCommand(sSQL, BOGlobals.conn, BOGlobals.trans);

			cmd.ExecuteNonQuery();

			// Outside a transaction the connection opened above is closed and cleared, so the next
			// call builds a fresh one; inside, it stays open for the rest of the transaction.
			if (BOGlobals.gbInTransaction == false)
			{
				BOGlobals.conn.Close();
				BOGlobals.conn = null;
			}
		}

		/// <summary>
		/// Returns the single value of dbo.fnSpellCheckGetCustomDictionary as text; a database NULL
		/// becomes an empty string through ToString.
		/// </summary>
		public string GetDictionary()
		{
			System.Data.SqlClient.SqlDataAdapter dAdapt;
			System.Data.SqlClient.SqlCommand dCommand;

			string returnVal = "";
			if (BOGlobals.conn == null)
			{
				BOGlobals.conn = new System.Data.SqlClient.SqlConnection("server="
					+ BOGlobals.gsServer
					+ ";database="
					+ BOGlobals.gsDatabase
					+ ";user="
					+ BOGlobals.gsUser
					+ ";password="
					+ BOGlobals.gsPassword
					);

				BOGlobals.conn.Open();
			}

			if (BOGlobals.gbInTransaction == false)

			{
				dCommand = new System.Data.SqlClient.SqlCommand("SELECT Dictionary = dbo.fnSpellCheckGetCustomDictionary()", BOGlobals.conn);
				dAdapt = new System.Data.SqlClient.SqlDataAdapter(dCommand);
			}
			else
			{
				dCommand = new System.Data.SqlClient.SqlCommand("SELECT Dictionary = dbo.fnSpellCheckGetCustomDictionary()", BOGlobals.conn, BOGlobals.trans);
				dAdapt = new System.Data.SqlClient.SqlDataAdapter(dCommand);
			}
			// Replacing ds drops the rows of an earlier Load, so ItemSet cannot reach the
			// SpellCheckCustom table again until the next load.
			ds = new System.Data.DataSet();
			dAdapt.Fill(ds, "CustomDictionary");
			// A SELECT of a scalar function with no FROM yields exactly one row, so Rows[0] is
			// present.
			returnVal = ds.Tables["CustomDictionary"].Rows[0]["Dictionary"].ToString();
			if (BOGlobals.gbInTransaction == false)
			{
				BOGlobals.conn.Close();
				BOGlobals.conn = null;
			}

			return returnVal;
		}


		/////////////////////////////////////////////////////////
		// End of new code
		/////////////////////////////////////////////////////////

		// Initialization of variables

		// Custom constructor
		public cSpellCheckCustom()
		{
			// Starts with no current row and a zero count, so EOF is true until a load.
			iRowPointer = -1;
			iRowCount = 0;
			miAuditLevel = 2;
			mlValidationCode = enumSpellCheckCustom_ERRORCODES.SPELLCHECKCUSTOM_OKAY;
			msValidationErrorText = "";
			msMassUpdateList = "";
			mbMassEditMode = false;
			mlUID = BOGlobals.glUID;
		}



		// Login
		public void Login(string sServer, string sDatabase, string sUser, string sPassword)
		{

			iRowPointer = -1;
			iRowCount = 0;
			miAuditLevel = 2;

			// Resets the shared connection and transaction flags for every instance, so the next
			// database call opens a new connection outside any transaction.
			BOGlobals.conn = null;
			BOGlobals.trans = null;
			BOGlobals.gbInTransaction = false;
			BOGlobals.gbTransactionError = false;

			// These shared values build every connection string in this class.
			BOGlobals.gsServer = sServer;
			BOGlobals.gsDatabase = sDatabase;
			BOGlobals.gsUser = sUser;
			BOGlobals.gsPassword = sPassword;
		}



		///////////////////////////////////////////////////////////////////////////////
		// Main data acccess code
		///////////////////////////////////////////////////////////////////////////////


		//
		// LoadBase
		//
		// Load data
		//
		private void LoadBase(string sCriteria, int lTop = 0)
		{
			// initialize
			if (BOGlobals.conn == null)
			{
				BOGlobals.conn = new System.Data.SqlClient.SqlConnection("server="
					+ BOGlobals.gsServer
					+ ";database="
					+ BOGlobals.gsDatabase
					+ ";user="
					+ BOGlobals.gsUser
					+ ";password="
					+ BOGlobals.gsPassword
					);

				BOGlobals.conn.Open();
			}


			// Create Instance of Connection and Command Object
			System.Data.SqlClient.SqlDataAdapter dAdapt;
			System.Data.SqlClient.SqlCommand dCommand;

			// An empty sCriteria means no WHERE clause and lTop 0 means no TOP; sCriteria is raw
			// SQL placed after WHERE. With lTop 5 and sCriteria Username = 'x' the text becomes
			// SELECT TOP 5 SpellCheckCustomId, CustomText, Username, CreateTs, Exclude FROM
			// SpellCheckCustom WHERE Username = 'x'.
			if (BOGlobals.gbInTransaction == false)
			{
				if (sCriteria == "")
				{
					if (lTop == 0)
					{
						dCommand = new System.Data.SqlClient.SqlCommand("SELECT " + LoadFields() + " FROM SpellCheckCustom", BOGlobals.conn);
						dAdapt = new System.Data.SqlClient.SqlDataAdapter(dCommand);
					}
					else
					{
						dCommand = new System.Data.SqlClient.SqlCommand("SELECT TOP " + lTop.ToString() + " " + LoadFields() + " FROM SpellCheckCustom", BOGlobals.conn);
						dAdapt = new System.Data.SqlClient.SqlDataAdapter(dCommand);
					}
				}
				else
				{
					if (lTop == 0)
					{
						dCommand = new System.Data.SqlClient.SqlCommand("SELECT " + LoadFields() + " FROM SpellCheckCustom WHERE " + sCriteria, BOGlobals.conn);
						dAdapt = new System.Data.SqlClient.SqlDataAdapter(dCommand);
					}
					else
					{
						dCommand = new System.Data.SqlClient.SqlCommand("SELECT TOP " + lTop.ToString() + " " + LoadFields() + " FROM SpellCheckCustom WHERE " + sCriteria, BOGlobals.conn);
						dAdapt = new System.Data.SqlClient.SqlDataAdapter(dCommand);
					}
				}
			}
			else
			{
				if (sCriteria == "")
				{
					if (lTop == 0)
					{
						dCommand = new System.Data.SqlClient.SqlCommand("SELECT " + LoadFields() + " FROM SpellCheckCustom", BOGlobals.conn, BOGlobals.trans);
						dAdapt = new System.Data.SqlClient.SqlDataAdapter(dCommand);
					}
					else
					{
						dCommand = new System.Data.SqlClient.SqlCommand("SELECT TOP " + lTop.ToString() + " " + LoadFields() + " FROM SpellCheckCustom", BOGlobals.conn, BOGlobals.trans);
						dAdapt = new System.Data.SqlClient.SqlDataAdapter(dCommand);
					}
				}
				else
				{
					if (lTop == 0)
					{
						dCommand = new System.Data.SqlClient.SqlCommand("SELECT " + LoadFields() + " FROM SpellCheckCustom WHERE " + sCriteria, BOGlobals.conn, BOGlobals.trans);
						dAdapt = new System.Data.SqlClient.SqlDataAdapter(dCommand);
					}
					else
					{
						dCommand = new System.Data.SqlClient.SqlCommand("SELECT TOP " + lTop.ToString() + " " + LoadFields() + " FROM SpellCheckCustom WHERE " + sCriteria, BOGlobals.conn, BOGlobals.trans);
						dAdapt = new System.Data.SqlClient.SqlDataAdapter(dCommand);
					}
				}
			}


			// Create and fill DataSet
			ds = new System.Data.DataSet();
			// The table is named SpellCheckCustom because ItemSet reads rows by that name.
			dAdapt.Fill(ds, "SpellCheckCustom");
			iRowCount = ds.Tables["SpellCheckCustom"].Rows.Count;
			// Three rows give pointer 0 and mtProps from the first row; no rows give pointer -1,
			// and ItemSet blanks mtProps.
			if (iRowCount != 0)
			{
				iRowPointer = 0;
				ItemSet();
			}
			else
			{
				iRowPointer = -1;
				ItemSet();
			}


			// Initialize other
			mbEdit = false;
			// With mbEdit cleared above, Undo does nothing until the next Edit; the error code is
			// also reset.
			mlValidationCode = enumSpellCheckCustom_ERRORCODES.SPELLCHECKCUSTOM_OKAY;

			if (BOGlobals.gbInTransaction == false)
			{
				BOGlobals.conn.Close();
				BOGlobals.conn = null;
			}
		}


		//
		// ItemSet
		//
		// moves data to the cSpellCheckCustomStruct
		//
		public void ItemSet()
		{
			// The move methods only change iRowPointer, so callers call this after moving to
			// refresh mtProps; a pointer outside 0..iRowCount-1 blanks mtProps instead of reading
			// the table.
			if (iRowPointer == -1 | iRowPointer > iRowCount - 1)
			{
				Blank();
			}
			else

			{
				// A database NULL turns into an empty string through ToString, which selects the
				// default: Guid.Empty for the id, 1900/01/01 for CreateTs, and an empty string for
				// the text columns.
				mtProps.SpellCheckCustomId = ds.Tables["SpellCheckCustom"].Rows[iRowPointer]["SpellCheckCustomId"].ToString() == "" ? System.Guid.Empty : (System.Guid)ds.Tables["SpellCheckCustom"].Rows[iRowPointer]["SpellCheckCustomId"];

				mtProps.CustomText = ds.Tables["SpellCheckCustom"].Rows[iRowPointer]["CustomText"].ToString();

				mtProps.Username = ds.Tables["SpellCheckCustom"].Rows[iRowPointer]["Username"].ToString();

				mtProps.CreateTs = ds.Tables["SpellCheckCustom"].Rows[iRowPointer]["CreateTs"].ToString() == "" ? System.Convert.ToDateTime("1900/01/01", CultureInfo.InvariantCulture) : (System.DateTime)ds.Tables["SpellCheckCustom"].Rows[iRowPointer]["CreateTs"];

				mtProps.Exclude = ds.Tables["SpellCheckCustom"].Rows[iRowPointer]["Exclude"].ToString();

			}
		}

		/// <summary>
		/// These defaults match what ItemSet uses for NULL columns, and the Guid.Empty id makes
		/// bNew report true.
		/// </summary>
		private void BlankBase()
		{
			mtProps.SpellCheckCustomId = System.Guid.Empty;
			mtProps.CustomText = "";
			mtProps.Username = "";
			mtProps.CreateTs = System.Convert.ToDateTime("1900/01/01", CultureInfo.InvariantCulture);
			mtProps.Exclude = "";
		}

		public bool EOF()
		{
			// With three rows, pointer 3 after the last MoveNext and pointer -1 both report true.
			if (iRowPointer == -1 | iRowPointer > iRowCount - 1)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		////
		// Public properies
		////

		public void MoveNext()
		{
			// Stops at iRowCount, one past the last row, and never moves from -1; with three rows,
			// pointer 2 moves to 3 and then stays there.
			if (iRowPointer != -1 && iRowPointer <= iRowCount - 1)
			{
				iRowPointer = iRowPointer + 1;
			}
		}

		public System.Guid SpellCheckCustomId
		{
			get
			{
				return mtProps.SpellCheckCustomId;
			}

			set
			{
				mtProps.SpellCheckCustomId = value;
				// Records the column only in mass-edit mode; otherwise setting a property changes
				// mtProps alone.
				MassEditRecord("SpellCheckCustomId");
			}
		}

		public string CustomText
		{
			get
			{
				return mtProps.CustomText;
			}

			set
			{
				mtProps.CustomText = value;
				MassEditRecord("CustomText");
			}
		}

		public string Username
		{
			get
			{
				return mtProps.Username;
			}

			set
			{
				mtProps.Username = value;
				MassEditRecord("Username");
			}
		}

		public System.DateTime CreateTs
		{
			get
			{
				return mtProps.CreateTs;
			}

			set
			{
				mtProps.CreateTs = value;
				MassEditRecord("CreateTs");
			}
		}

		public string Exclude
		{
			get
			{
				return mtProps.Exclude;
			}

			set
			{
				mtProps.Exclude = value;
				MassEditRecord("Exclude");
			}
		}

		public string TableName
		{
			get
			{
				return ("SpellCheckCustom");
			}
		}

		public void MoveFirst()
		{
			// An empty result leaves the pointer at -1, so EOF stays true.
			if (iRowCount != 0)
			{
				iRowPointer = 0;
			}
			else
			{
				iRowPointer = -1;
			}
		}

		public void MoveLast()
		{
			if (iRowCount != 0)
			{
				iRowPointer = iRowCount - 1;
			}
			else
			{
				iRowPointer = -1;
			}
		}

		public void MovePrevious()
		{
			// From row 0 the pointer drops to -1 rather than staying put; from one past the end,
			// such as 3 with three rows, it steps back to 2.
			if (iRowPointer <= 0)
			{
				iRowPointer = -1;
			}
			else
			{
				if (iRowPointer <= iRowCount)
				{
					iRowPointer = iRowPointer - 1;
				}
			}
		}

		public void MoveToSlot(int lSlot)
		{
			// Accepts -1 through iRowCount, the same range the move methods produce; any other
			// slot is ignored without error, and mtProps is not refreshed.
			if (lSlot >= -1 & lSlot <= iRowCount)
				iRowPointer = lSlot;
		}

		public int GetCurrentListItem()
		{
			return (iRowPointer);
		}

		public void SetCurrentListItem(int lNew)
		{
			MoveToSlot(lNew);
		}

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
			// Stores the current values so Undo can restore them while mbEdit stays set; Undo does
			// not clear mbEdit, so it can be repeated.
			mtSave = mtProps;
			mbEdit = true;
		}

		public void Undo()
		{
			if (mbEdit)
				mtProps = mtSave;
		}

		public bool bDirty()
		{
			// Compares the current values with the record stored by the last Edit or
			// MassEditStart; before either has run, mtSave holds its initial value.
			return (!mtProps.Equals(mtSave));
		}

		public bool bNew()
		{
			// A Guid.Empty id marks a record not yet saved; CommitBase replaces the id when the
			// procedure returns a row.
			return (mtProps.SpellCheckCustomId == System.Guid.Empty);
		}

		/////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////// STANDARD VALIDATION SECTION ///////////////////////////////////
		/////////////////////////////////////////////////////////////////////////////////////////




		public string ValidationErrorText
		{
			get
			{
				return (msValidationErrorText);
			}
		}

		public enumSpellCheckCustom_ERRORCODES ErrorCode
		{
			get
			{
				return (mlValidationCode);
			}
		}


		///////////////////////////////////////////////////////////////////////////////
		// Private Functions
		///////////////////////////////////////////////////////////////////////////////


		private string sDbFormat(string asName)
		{
			// Turns one mtProps column into SQL literal text: quotes around the id and date,
			// trimmed text with single quotes doubled, and the word Null for a blank user name. A
			// CustomText of O'Neil with spaces around it gives 'O''Neil'. CreateTs loses
			// milliseconds in this format, and an unknown name gives an empty string.
			string format = "yyyy/MM/dd HH:mm:ss";
			switch (asName)
			{
				case "SpellCheckCustomId":
					return ("'" + mtProps.SpellCheckCustomId.ToString() + "'");

				case "CustomText":
					return ("'" + mtProps.CustomText.Trim().Replace("'", "''") + "'");

				case "Username":
					if (mtProps.Username.Trim() == "") return ("Null");
					return ("'" + mtProps.Username.Trim().Replace("'", "''") + "'");

				case "CreateTs":
					return ("'" + mtProps.CreateTs.ToString(format, CultureInfo.InvariantCulture) + "'");

				case "Exclude":
					return ("'" + mtProps.Exclude.Trim().Replace("'", "''") + "'");

				default:
					return ("");
			}
		}


		private string InsertValues()
		{
			// The order CustomText, Username, CreateTs, Exclude must match InsertFields and the
			// order MassEditCommit sends; a blank record gives '', Null, '1900/01/01 00:00:00',
			// ''.
			string sValues = "";

			sValues = sValues + sDbFormat("CustomText") + ", ";
			sValues = sValues + sDbFormat("Username") + ", ";
			sValues = sValues + sDbFormat("CreateTs") + ", ";
			sValues = sValues + sDbFormat("Exclude");

			return (sValues);
		}


		private string InsertFields()
		{
			// ColumnList splits this on comma-space to get the names it passes to sDbFormat, so
			// the separator and names must keep this form.
			string sFields = "";

			sFields += "CustomText, ";
			sFields += "Username, ";
			sFields += "CreateTs, ";
			sFields += "Exclude";

			return (sFields);
		}

		private string LoadFields()
		{
			// The SELECT list for every load; ColumnHeading turns its comma-space separators into
			// tabs, and the names must match the columns ItemSet reads.
			string sFields = "";


			sFields += "SpellCheckCustomId, ";
			sFields += "CustomText, ";
			sFields += "Username, ";
			sFields += "CreateTs, ";
			sFields += "Exclude";

			return (sFields);
		}


		private void CommitBase()
		{
			// Initialize
			if (BOGlobals.conn == null)
			{
				BOGlobals.conn = new System.Data.SqlClient.SqlConnection("server="
													+ BOGlobals.gsServer
													+ ";database="
													+ BOGlobals.gsDatabase
													+ ";user="
													+ BOGlobals.gsUser
													+ ";password="
													+ BOGlobals.gsPassword
													);


				BOGlobals.conn.Open();
			}


			// Do it - stored procedure
			string strProcedure = string.Format("exec zsp_SpellCheckCustomCommit '{0}', {1}, {2}, '', {3}"
												, mtProps.SpellCheckCustomId.ToString()
												, InsertValues()
												, miAuditLevel.ToString()
												, mlUID.ToString()
												);

			// The call sends the id, the four values, the audit level, an empty criteria string
			// and the user id, the same slots MassEditCommit fills with a criteria string.
			System.Data.SqlClient.SqlCommand cmd;

			if (BOGlobals.gbInTransaction == false)
				cmd = new System.Data.SqlClient.SqlCommand(strProcedure, BOGlobals.conn);
			else
				cmd = new System.Data.SqlClient.SqlCommand(strProcedure, BOGlobals.conn, BOGlobals.trans);


			// for new records the return value from the procedure is the new id
			using (System.Data.SqlClient.SqlDataReader dr = cmd.ExecuteReader())
			{
				// The id is replaced only if the procedure returns a row, and that row's first
				// column must be a uniqueidentifier for GetGuid to succeed.
				if (dr.Read())
					mtProps.SpellCheckCustomId = dr.GetGuid(0);
			}

			// Finish up
			if (BOGlobals.gbInTransaction == false)
			{
				BOGlobals.conn.Close();
				BOGlobals.conn = null;
			}
		}


		private void DeleteBase(bool bHardDelete = true)
		{
			// Only a pointer of -1 stops the delete; the procedure receives mtProps, not the
			// DataSet row at the pointer.
			if (iRowPointer == -1)
				return;


			// Do it - stored procedure
			string strProcedure;
			string strHardDelete = bHardDelete ? "1" : "0";


			if (BOGlobals.conn == null)
			{
				BOGlobals.conn = new System.Data.SqlClient.SqlConnection("server="
													+ BOGlobals.gsServer
													+ ";database="
													+ BOGlobals.gsDatabase
													+ ";user="
													+ BOGlobals.gsUser
													+ ";password="
													+ BOGlobals.gsPassword
													);

				BOGlobals.conn.Open();
			}


			// The argument order here is id, four values, audit level, user id, empty criteria and
			// the hard-delete flag 1 or 0, unlike the commit call, where the criteria comes before
			// the user id.
			strProcedure = string.Format("exec zsp_SpellCheckCustomDelete '{0}', {1}, {2}, {3}, '', {4}"
										 , mtProps.SpellCheckCustomId.ToString()
										 , InsertValues()
										 , miAuditLevel.ToString()
										 , mlUID.ToString()
										 , strHardDelete
										 );



			// Do the procedure
			System.Data.SqlClient.SqlCommand cmd;

			if (BOGlobals.gbInTransaction == false)
				cmd = new System.Data.SqlClient.SqlCommand(strProcedure, BOGlobals.conn);
			else
				cmd = new System.Data.SqlClient.SqlCommand(strProcedure, BOGlobals.conn, BOGlobals.trans);

			cmd.ExecuteNonQuery();

			if (BOGlobals.gbInTransaction == false)
			{
				BOGlobals.conn.Close();
				BOGlobals.conn = null;
			}
		}

		/// <summary>
		/// Deletes by criteria through the same procedure as Delete, with no current-row check, and
		/// still sends the current mtProps values. sCriteria travels as a quoted string argument,
		/// so its quotes are doubled: Username = 'x' is sent as 'Username = ''x'''.
		/// </summary>
		private void CriteriaDeleteBase(string sCriteria, bool bHardDelete = true)
		{
			// Do it - stored procedure
			string strProcedure;
			string strHardDelete = bHardDelete ? "1" : "0";


			if (BOGlobals.conn == null)
			{
				BOGlobals.conn = new System.Data.SqlClient.SqlConnection("server="
													+ BOGlobals.gsServer
													+ ";database="
													+ BOGlobals.gsDatabase
													+ ";user="
													+ BOGlobals.gsUser
													+ ";password="
													+ BOGlobals.gsPassword
													);

				BOGlobals.conn.Open();
			}


			// We are going to use the new zsp_SpellCheckCustomDelete to do this one so that the criteria can be passed through
			strProcedure = string.Format("exec zsp_SpellCheckCustomDelete '{0}', {1}, {2}, {3}, '{4}', {5}"
										 , mtProps.SpellCheckCustomId.ToString()
										 , InsertValues()
										 , miAuditLevel.ToString()
										 , mlUID.ToString()
										 , sCriteria.Replace("'", "''")
										 , strHardDelete
										 );



			// Do the procedure
			System.Data.SqlClient.SqlCommand cmd;

			if (BOGlobals.gbInTransaction == false)
				cmd = new System.Data.SqlClient.SqlCommand(strProcedure, BOGlobals.conn);
			else
				cmd = new System.Data.SqlClient.SqlCommand(strProcedure, BOGlobals.conn, BOGlobals.trans);

			cmd.ExecuteNonQuery();

			if (BOGlobals.gbInTransaction == false)
			{
				BOGlobals.conn.Close();
				BOGlobals.conn = null;
			}

		}


		public void MassEditStart()
		{
			// Stores the current values for MassEditEnd to restore, and seeds the list with one
			// pipe so each recorded name ends up as |Name|.
			mtSave = mtProps;
			mbEdit = true;
			msMassUpdateList = "|";
			mbMassEditMode = true;
		}


		public void MassEditEnd()
		{
			// restore the originals
			mtProps = mtSave;
			// The restore above discards the values set for the mass edit, so MassEditCommit must
			// run before this.
			mbEdit = false;
			msMassUpdateList = "";
			mbMassEditMode = false;
		}


		private void MassEditRecord(string sColumn)
		{
			if (mbMassEditMode)
			{
				// Adds each name once: after setting CustomText twice and Exclude once, the list
				// is |CustomText|Exclude|.
				if (msMassUpdateList.Contains("|" + sColumn + "|") == false)
				{
					msMassUpdateList = msMassUpdateList + sColumn + "|";
				}
			}
		}



		public void MassEditCommit(string sCriteria)
		{
			// Sends recorded columns as values and NULL for the rest, then the audit level, the
			// quoted criteria and the user id. With only Exclude set to x, the text is exec
			// zsp_SpellCheckCustomCommit NULL, NULL, NULL, NULL, 'x', 2, 'criteria', followed by
			// the user id. A recorded blank Username also goes as Null, and this method does not
			// leave mass-edit mode.
			string sSQL = "exec zsp_SpellCheckCustomCommit ";

			sSQL += msMassUpdateList.Contains("|SpellCheckCustomId|") ? sDbFormat("SpellCheckCustomId") + ", " : "NULL, ";
			sSQL += msMassUpdateList.Contains("|CustomText|") ? sDbFormat("CustomText") + ", " : "NULL, ";
			sSQL += msMassUpdateList.Contains("|Username|") ? sDbFormat("Username") + ", " : "NULL, ";
			sSQL += msMassUpdateList.Contains("|CreateTs|") ? sDbFormat("CreateTs") + ", " : "NULL, ";
			sSQL += msMassUpdateList.Contains("|Exclude|") ? sDbFormat("Exclude") + ", " : "NULL, ";

			sSQL = sSQL + miAuditLevel.ToString() + ", '" + sCriteria.Replace("'", "''") + "', " + mlUID.ToString();

			if (BOGlobals.conn == null)
			{
				BOGlobals.conn = new System.Data.SqlClient.SqlConnection("server="
													+ BOGlobals.gsServer
													+ ";database="
													+ BOGlobals.gsDatabase
													+ ";user="
													+ BOGlobals.gsUser
													+ ";password="
													+ BOGlobals.gsPassword
													);


				BOGlobals.conn.Open();
			}


			// Do it
			System.Data.SqlClient.SqlCommand cmd;

			if (BOGlobals.gbInTransaction == false)
				cmd = new System.Data.SqlClient.SqlCommand(sSQL, BOGlobals.conn);
			else
				cmd = new System.Data.SqlClient.SqlCommand(sSQL, BOGlobals.conn, BOGlobals.trans);

			cmd.ExecuteNonQuery();


			// Finish up
			if (BOGlobals.gbInTransaction == false)
			{
				BOGlobals.conn.Close();
				BOGlobals.conn = null;
			}
		}


		public void BeginTrans()
		{
			// Does nothing while a transaction is open, so nested calls share the first
			// transaction. Otherwise it opens a new connection into BOGlobals.conn, replacing any
			// held there, and every later call uses it until CommitTrans or RollbackTrans.
			if (BOGlobals.gbInTransaction == false)
			{
				BOGlobals.conn = new System.Data.SqlClient.SqlConnection("server="
													+ BOGlobals.gsServer
													+ ";database="
													+ BOGlobals.gsDatabase
													+ ";user="
													+ BOGlobals.gsUser
													+ ";password="
													+ BOGlobals.gsPassword
													);

				BOGlobals.conn.Open();
				BOGlobals.trans = BOGlobals.conn.BeginTransaction();
				BOGlobals.gbInTransaction = true;
				BOGlobals.gbTransactionError = false;
			}
		}

		public void CommitTrans()
		{
			// Ignored when no transaction is open; after the commit it closes the connection, so
			// later calls go back to one connection per call.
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
			// Ignored when no transaction is open; undoes every command run on the shared
			// connection since BeginTrans.
			if (BOGlobals.gbInTransaction)
			{
				BOGlobals.trans.Rollback();
				BOGlobals.trans = null;
				BOGlobals.conn.Close();
				BOGlobals.conn = null;
				BOGlobals.gbInTransaction = false;
			}
		}


		private void LoadDeletesBase(System.DateTime dFrom, System.DateTime dTo)
		{
			// initialize
			if (BOGlobals.conn == null)
			{
				BOGlobals.conn = new System.Data.SqlClient.SqlConnection("server="
					+ BOGlobals.gsServer
					+ ";database="
					+ BOGlobals.gsDatabase
					+ ";user="
					+ BOGlobals.gsUser
					+ ";password="
					+ BOGlobals.gsPassword
					);

				BOGlobals.conn.Open();
			}


			// Create Instance of Connection and Command Object
			System.Data.SqlClient.SqlDataAdapter dAdapt;
			System.Data.SqlClient.SqlCommand dCommand;

			// Reads zzSpellCheckCustom rows with zzAction 'D' and zzTs strictly between dFrom and
			// dTo, oldest first. The alias SpellCheckCustom lets the LoadFields names resolve, and
			// the DataSet table keeps that name, so ItemSet and the cursor work as they do after
			// Load.
			if (BOGlobals.gbInTransaction == false)
			{
				dCommand = new System.Data.SqlClient.SqlCommand("SELECT " + LoadFields() + " FROM zzSpellCheckCustom SpellCheckCustom WHERE zzAction = 'D' AND zzTs > '" + dFrom.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' AND zzTs < '" + dTo.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' ORDER BY zzTs", BOGlobals.conn);
			}
			else
			{
				dCommand = new System.Data.SqlClient.SqlCommand("SELECT " + LoadFields() + " FROM zzSpellCheckCustom SpellCheckCustom WHERE zzAction = 'D' AND zzTs > '" + dFrom.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' AND zzTs < '" + dTo.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' ORDER BY zzTs", BOGlobals.conn, BOGlobals.trans);
			}

			dAdapt = new System.Data.SqlClient.SqlDataAdapter(dCommand);
			// Create and fill DataSet
			ds = new System.Data.DataSet();
			dAdapt.Fill(ds, "SpellCheckCustom");
			iRowCount = ds.Tables["SpellCheckCustom"].Rows.Count;
			if (iRowCount != 0)
			{
				iRowPointer = 0;
				ItemSet();
			}
			else
			{
				iRowPointer = -1;
				ItemSet();
			}


			// Initialize other
			mbEdit = false;
			mlValidationCode = enumSpellCheckCustom_ERRORCODES.SPELLCHECKCUSTOM_OKAY;

			if (BOGlobals.gbInTransaction == false)
			{
				BOGlobals.conn.Close();
				BOGlobals.conn = null;
			}
		}


		private void LoadInsertsUpdatesBase(System.DateTime dFrom, System.DateTime dTo)
		{
			LoadBase(
			"SpellCheckCustomId IN (SELECT SpellCheckCustomId FROM zzSpellCheckCustom WHERE zzTs > '" + dFrom.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' AND zzTs < '" + dTo.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' AND zzAction IN ('I','U'))", 0
			);
		}


		public string GetDeleteCommand()
		{
			// Builds the Delete call text without running it, with empty criteria and the
			// hard-delete flag fixed at 0.
			return (string.Format("EXEC zsp_SpellCheckCustomDelete '{0}', {1}, {2}, {3},'',0"
				, mtProps.SpellCheckCustomId.ToString()
				, InsertValues()
				, miAuditLevel.ToString()
				, mlUID.ToString()
				));

		}


		public string GetCommitCommand()
		{
			// Builds the same call text CommitBase runs, without running it.
			return (string.Format("EXEC zsp_SpellCheckCustomCommit '{0}', {1}, {2}, '', {3}"
				, mtProps.SpellCheckCustomId.ToString()
				, InsertValues()
				, miAuditLevel.ToString()
				, mlUID.ToString()
				));
		}

		public int ListCount()
		{
			return (iRowCount);
		}

		public void SetUserID(int lUID, bool bGlobal = false)
		{
			// With bGlobal set, the new id also becomes the value that instances built afterwards
			// take in their constructor.
			mlUID = lUID;
			if (bGlobal)
				BOGlobals.glUID = lUID;
		}

		public int UserID
		{
			get
			{
				return (mlUID);
			}
		}

		public int GlobalUserID
		{
			get
			{
				return (BOGlobals.glUID);
			}
		}


		public string ColumnHeading()
		{
			// Gives SpellCheckCustomId, CustomText, Username, CreateTs and Exclude separated by
			// tabs.
			return (LoadFields().Replace(", ", "\t"));
		}


		public string ColumnList()
		{
			string sList = "";

			// Joins the id and each formatted insert column with a {tab} placeholder, so real tabs
			// inside values can be stripped below without losing the separators.
			sList = mtProps.SpellCheckCustomId.ToString() + "{tab}" + string.Join("{tab}", Array.ConvertAll(InsertFields().Split(new[] { ", " }, StringSplitOptions.None), sDbFormat));
			// CRLF pairs become <LF>, and removing every single quote drops both the literal
			// quotes and the quotes inside values: O'Neil comes out as ONeil, and a blank user
			// name shows as Null.
			sList = sList.Replace("\r\n", "<LF>");
			sList = sList.Replace("\t", "");
			sList = sList.Replace("'", "");
			sList = sList.Replace("{tab}", "\t");

			return (sList);
		}


		public void UiToObj(string asName, string asValue, bool bMassUpdateMode = false)
		{
		}


		public void Initialize()
		{
		}

		public bool bInTransaction
		{
			get
			{
				return (BOGlobals.gbInTransaction);
			}
		}
		public bool bTransactionError
		{
			get
			{
				return (BOGlobals.gbTransactionError);
			}
		}


	}
}
