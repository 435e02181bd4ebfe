/*
 * Wraps the SpellCheck table as a single-cursor business object: loads rows into a DataSet,
 * exposes the row at a pointer through properties, and writes back by building exec calls to the
 * zsp_SpellCheckCommit and zsp_SpellCheckDelete procedures. Connection, transaction and
 * credentials live in static BOGlobals fields shared by every instance, so Login must run before
 * any database call. Each database call opens a connection if none exists and closes it afterwards
 * unless a transaction is active, which lets BeginTrans and CommitTrans or RollbackTrans hold one
 * connection across many calls. Moving the pointer does not refresh the properties; ItemSet must
 * be called after a move. Edit and MassEditStart take a snapshot of the properties, and in
 * mass-edit mode the setters record which columns changed so MassEditCommit can send only those.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace ElreTra {
public class cSpellCheck {
	/// <summary>
	/// mtProps holds the current row's values; mtSave holds the snapshot taken by Edit or
	/// MassEditStart, which Undo, bDirty and MassEditEnd read.
	/// </summary>
	private		cSpellCheckStruct	mtProps;
	private		cSpellCheckStruct	mtSave;
	/// <summary>
	/// -1 means no current row; a valid row is 0 to iRowCount - 1, and iRowCount itself is the
	/// past-the-end slot where EOF is true.
	/// </summary>
	private		int					iRowPointer;
	private		int					iRowCount;
	/// <summary>
	/// Passed as the audit-level argument to every stored procedure call; it defaults to 2.
	/// </summary>
	private		int					miAuditLevel;
	private		enumSpellCheck_ERRORCODES mlValidationCode;
	private		string				msValidationErrorText;
	/// <summary>
	/// Pipe-delimited changed column names that start with "|", e.g. "|Status|IntId|", so every
	/// name is enclosed in pipes.
	/// </summary>
	private		string				msMassUpdateList;
	private		bool				mbMassEditMode;
	/// <summary>
	/// Copied from BOGlobals.glUID when the object is built, so later changes to the global do not
	/// reach this instance unless SetUserID is called.
	/// </summary>
	private		int					mlUID;
	private		bool				mbEdit;
	/// <summary>
	/// Holds the last loaded result under the table name "SpellCheck"; ItemSet reads from it by row
	/// index and column name.
	/// </summary>
	DataSet ds;

	/// <summary>
	/// Initialize BO values to null.
	/// </summary>
	public void				Blank					() {
		BlankBase					();
	}
	/// <summary>
	/// Load an instance with filters.
	/// </summary>
	public void				Load					(string sCriteria, int lTop = 0) {
		LoadBase					(sCriteria, lTop);
	}
	/// <summary>
	/// Save current properties to the database.
	/// </summary>
	public void				Commit					() {
		CommitBase					();
	}
	/// <summary>
	/// Delete the current instance from the database.
	/// </summary>
	public void				Delete					(bool bHardDelete = true) {
		DeleteBase					(bHardDelete);
	}
	/// <summary>
	/// Delete instances using a criteria list.
	/// </summary>
	public void				CriteriaDelete			(string sCriteria, bool bHardDelete = true) {
		CriteriaDeleteBase			(sCriteria, bHardDelete);
	}
	/// <summary>
	/// Return true if all rules are passed for the current state.
	/// </summary>
	public bool				bValid					(string sNewLine = "\r\n") {
		// No rules are checked: the result is true in every state, and ValidationErrorText and
		// ErrorCode are left unchanged.
		return true;
	}
	/// <summary>
	/// Load deleted records into a collection.  Date must be cast to UTC beforehand.
	/// </summary>
	public void				LoadDeletes				(DateTime dFrom, DateTime dTo) {
		LoadDeletesBase				(dFrom, dTo);
	}
	/// <summary>
	/// Load inserted and updated records into a collection.  Date must be cast to UTC beforehand.
	/// </summary>
	public void				LoadInsertsUpdates		(DateTime dFrom, DateTime dTo) {
		LoadInsertsUpdatesBase		(dFrom, dTo);
	}

	/// <summary>
	/// Class Contructor.
	/// </summary>
	public			cSpellCheck				() {
		iRowPointer					= -1;
		iRowCount					= 0;
		miAuditLevel				= 2;
		mlValidationCode			= enumSpellCheck_ERRORCODES.SPELLCHECK_OKAY;
		msValidationErrorText		= "";
		msMassUpdateList			= "";
		mbMassEditMode				= false;
		// Takes the global user id as it stands at construction time.
		mlUID						= BOGlobals.glUID;
	}

	/// <summary>
	/// Establish a database connection.
	/// </summary>
	public void				Login					(string sServer, string sDatabase, string sUser, string sPassword) {
		// Nothing is opened here; these static values apply to every instance, and the next
		// database call builds its connection string from them.
		iRowPointer					= -1;
		iRowCount					= 0;
		miAuditLevel				= 2;
		// Clears the shared connection and transaction references for all instances, so later
		// calls no longer use a transaction begun earlier.
		BOGlobals.conn				= null;
		BOGlobals.trans				= null;
		BOGlobals.gbInTransaction	= false;
		BOGlobals.gbTransactionError = false;
		BOGlobals.gsServer			= sServer;
		BOGlobals.gsDatabase		= sDatabase;
		BOGlobals.gsUser			= sUser;
		BOGlobals.gsPassword		= sPassword;
	}

	private void			LoadBase				(string sCriteria, int lTop = 0) {
		// Reuses the shared connection when one exists, as it does after BeginTrans; otherwise
		// opens one from the values stored by Login.
		if(BOGlobals.conn == null) {
			BOGlobals.conn = new SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
			BOGlobals.conn.Open();
		}

		SqlDataAdapter da;
		SqlCommand cmd;

		// A command run on a connection with a pending local transaction must have that
		// transaction assigned, so the transaction branch passes BOGlobals.trans.
		if(!BOGlobals.gbInTransaction) {

			// sCriteria is raw SQL placed after WHERE, and lTop 0 means no limit; e.g.
			// Load("Status = 'Open'", 10) runs "SELECT TOP 10 SpellCheckId, ... FROM SpellCheck
			// WHERE Status = 'Open'".
			if(sCriteria == "") {

				if(lTop == 0) {

					cmd = new SqlCommand("SELECT " + LoadFields() + " FROM SpellCheck", BOGlobals.conn);

					da = new SqlDataAdapter(cmd);

				} else {

					cmd = new SqlCommand("SELECT TOP " + lTop.ToString() + " " + LoadFields() + " FROM SpellCheck", BOGlobals.conn);

					da = new SqlDataAdapter(cmd);

				}

			} else {

				if(lTop == 0) {

					cmd = new SqlCommand("SELECT " + LoadFields() + " FROM SpellCheck WHERE " + sCriteria, BOGlobals.conn);

					da = new SqlDataAdapter(cmd);

				} else {

					cmd = new SqlCommand("SELECT TOP " + lTop.ToString() + " " + LoadFields() + " FROM SpellCheck WHERE " + sCriteria, BOGlobals.conn);

					da = new SqlDataAdapter(cmd);

				}

			}

		} else { // transaction mode

			if(sCriteria == "") {

				if(lTop == 0) {

					cmd = new SqlCommand("SELECT " + LoadFields() + " FROM SpellCheck", BOGlobals.conn, BOGlobals.trans);

					da = new SqlDataAdapter(cmd);

				} else {

					cmd = new SqlCommand("SELECT TOP " + lTop.ToString() + " " + LoadFields() + " FROM SpellCheck", BOGlobals.conn, BOGlobals.trans);

					da = new SqlDataAdapter(cmd);

				}

			} else {

				if(lTop == 0) {

					cmd = new SqlCommand("SELECT " + LoadFields() + " FROM SpellCheck WHERE " + sCriteria, BOGlobals.conn, BOGlobals.trans);

					da = new SqlDataAdapter(cmd);

				} else {

					cmd = new SqlCommand("SELECT TOP " + lTop.ToString() + " " + LoadFields() + " FROM SpellCheck WHERE " + sCriteria, BOGlobals.conn, BOGlobals.trans);

					da = new SqlDataAdapter(cmd);

				}

			}

		}

		// Each load replaces the previous DataSet, so any earlier row position now refers to the
		// new result.
		ds = new DataSet();

		da.Fill(ds, "SpellCheck");

		iRowCount = ds.Tables["SpellCheck"].Rows.Count;

		// Points at the first row, or at -1 when the result is empty, so that ItemSet blanks the
		// properties.
		if(iRowCount != 0) {

			iRowPointer = 0;

			ItemSet();

		} else {

			iRowPointer = -1;

			ItemSet();

		}

		// Loading ends any Edit; mtSave keeps its old value, but Undo will no longer restore it
		// because mbEdit is false.
		mbEdit						= false;
		mlValidationCode			= enumSpellCheck_ERRORCODES.SPELLCHECK_OKAY;

		// Outside a transaction the connection is closed and nulled after each call, so every call
		// opens a new one.
		if(!BOGlobals.gbInTransaction) {
			BOGlobals.conn.Close();
			BOGlobals.conn = null;
		}

	}

	/// <summary>
	/// Copies the row at iRowPointer into the properties, or blanks them when the pointer is -1 or
	/// past the end.
	/// </summary>
	public void				ItemSet					() {

		if(iRowPointer == -1 || iRowPointer > iRowCount - 1) {

			Blank();

		} else {

			// DBNull.ToString() returns "", so a NULL column maps to Guid.Empty, 0 or 1900-01-01
			// rather than failing the cast.
			mtProps.SpellCheckId		= ds.Tables["SpellCheck"].Rows[iRowPointer]["SpellCheckId"].ToString() == "" ? Guid.Empty : (Guid)ds.Tables["SpellCheck"].Rows[iRowPointer]["SpellCheckId"];
			mtProps.IntId				= ds.Tables["SpellCheck"].Rows[iRowPointer]["IntId"].ToString() == "" ? 0 : (int)ds.Tables["SpellCheck"].Rows[iRowPointer]["IntId"];
			mtProps.GuidId				= ds.Tables["SpellCheck"].Rows[iRowPointer]["GuidId"].ToString() == "" ? Guid.Empty : (Guid)ds.Tables["SpellCheck"].Rows[iRowPointer]["GuidId"];
			mtProps.EntityName			= ds.Tables["SpellCheck"].Rows[iRowPointer]["EntityName"].ToString();
			mtProps.FieldName			= ds.Tables["SpellCheck"].Rows[iRowPointer]["FieldName"].ToString();
			mtProps.MaxLength			= ds.Tables["SpellCheck"].Rows[iRowPointer]["MaxLength"].ToString() == "" ? 0 : (int)ds.Tables["SpellCheck"].Rows[iRowPointer]["MaxLength"];
			mtProps.EditDescription		= ds.Tables["SpellCheck"].Rows[iRowPointer]["EditDescription"].ToString();
			mtProps.StartTs				= ds.Tables["SpellCheck"].Rows[iRowPointer]["StartTs"].ToString() == "" ? Convert.ToDateTime("1900/01/01", CultureInfo.InvariantCulture) : (DateTime)ds.Tables["SpellCheck"].Rows[iRowPointer]["StartTs"];
			mtProps.UserName			= ds.Tables["SpellCheck"].Rows[iRowPointer]["UserName"].ToString();
			mtProps.Status				= ds.Tables["SpellCheck"].Rows[iRowPointer]["Status"].ToString();
			mtProps.StatusTs			= ds.Tables["SpellCheck"].Rows[iRowPointer]["StatusTs"].ToString() == "" ? Convert.ToDateTime("1900/01/01", CultureInfo.InvariantCulture) : (DateTime)ds.Tables["SpellCheck"].Rows[iRowPointer]["StatusTs"];
			mtProps.HighlightCount		= ds.Tables["SpellCheck"].Rows[iRowPointer]["HighlightCount"].ToString() == "" ? 0 : (int)ds.Tables["SpellCheck"].Rows[iRowPointer]["HighlightCount"];

		}

	}

	/// <summary>
	/// These defaults match ItemSet's NULL mapping, and the empty SpellCheckId makes bNew return
	/// true.
	/// </summary>
	private void			BlankBase				() {
		mtProps.SpellCheckId		= Guid.Empty;
		mtProps.IntId				= 0;
		mtProps.GuidId				= Guid.Empty;
		mtProps.EntityName			= "";
		mtProps.FieldName			= "";
		mtProps.MaxLength			= 0;
		mtProps.EditDescription		= "";
		mtProps.StartTs				= Convert.ToDateTime("1900/01/01", CultureInfo.InvariantCulture);
		mtProps.UserName			= "";
		mtProps.Status				= "";
		mtProps.StatusTs			= Convert.ToDateTime("1900/01/01", CultureInfo.InvariantCulture);
		mtProps.HighlightCount		= 0;
	}

	/// <summary>
	/// Example with 3 rows: after MoveNext from row 2 the pointer is 3, so EOF returns true.
	/// </summary>
	public bool				EOF						() {

		if(iRowPointer == -1 || iRowPointer > iRowCount - 1) {

			return true;

		} else {

			return false;

		}

	}
	/// <summary>
	/// Only the pointer moves, and it stops once it is past the end; on the last row it advances to
	/// iRowCount.
	/// </summary>
	public void				MoveNext				() {

		if(iRowPointer != -1 && !(iRowPointer > iRowCount - 1)) {

		iRowPointer++;

		}

	}

	/// <summary>
	/// Each setter updates the value and, in mass-edit mode only, adds the column name to
	/// msMassUpdateList.
	/// </summary>
	public Guid				SpellCheckId			{
		get{ return mtProps.SpellCheckId; }
		set {
			mtProps.SpellCheckId	= value;
			MassEditRecord				("SpellCheckId");
		}
	}
	public int				IntId					{
		get{ return mtProps.IntId; }
		set {
			mtProps.IntId			= value;
			MassEditRecord				("IntId");
		}
	}
	public Guid				GuidId					{
		get{ return mtProps.GuidId; }
		set {
			mtProps.GuidId			= value;
			MassEditRecord				("GuidId");
		}
	}
	public string			EntityName				{
		get{ return mtProps.EntityName; }
		set {
			mtProps.EntityName		= value;
			MassEditRecord				("EntityName");
		}
	}
	public string			FieldName				{
		get{ return mtProps.FieldName; }
		set {
			mtProps.FieldName		= value;
			MassEditRecord				("FieldName");
		}
	}
	public int				MaxLength				{
		get{ return mtProps.MaxLength; }
		set {
			mtProps.MaxLength		= value;
			MassEditRecord				("MaxLength");
		}
	}
	public string			EditDescription			{
		get{ return mtProps.EditDescription; }
		set {
			mtProps.EditDescription	= value;
			MassEditRecord				("EditDescription");
		}
	}
	public DateTime			StartTs					{
		get{ return mtProps.StartTs; }
		set {
			mtProps.StartTs			= value;
			MassEditRecord				("StartTs");
		}
	}
	public string			UserName				{
		get{ return mtProps.UserName; }
		set {
			mtProps.UserName		= value;
			MassEditRecord				("UserName");
		}
	}
	public string			Status					{
		get{ return mtProps.Status; }
		set {
			mtProps.Status			= value;
			MassEditRecord				("Status");
		}
	}
	public DateTime			StatusTs				{
		get{ return mtProps.StatusTs; }
		set {
			mtProps.StatusTs		= value;
			MassEditRecord				("StatusTs");
		}
	}
	public int				HighlightCount			{
		get{ return mtProps.HighlightCount; }
		set {
			mtProps.HighlightCount	= value;
			MassEditRecord				("HighlightCount");
		}
	}
	public string			TableName				{
		get{ return "SpellCheck"; }
	}

	public void				MoveFirst				() {

		if(iRowCount != 0) {

			iRowPointer = 0;

		} else {

			iRowPointer = -1;

		}

	}
	public void				MoveLast				() {

		if(iRowCount != 0) {

			iRowPointer = iRowCount - 1;

		} else {

			iRowPointer = -1;

		}

	}
	/// <summary>
	/// From row 0 the pointer goes to -1. From the past-the-end slot it steps back to the last row,
	/// e.g. from 3 to 2 with 3 rows. Values above iRowCount are left unchanged.
	/// </summary>
	public void				MovePrevious			() {

		if(iRowPointer <= 0) {

			iRowPointer = -1;

		} else {

			if(!(iRowPointer > iRowCount)) {

				iRowPointer--;

			}

		}

	}
	/// <summary>
	/// Accepts -1 through iRowCount inclusive; any other value is ignored without error. ItemSet is
	/// not called.
	/// </summary>
	public void				MoveToSlot				(int lSlot) {

		if (lSlot >= -1 && !(lSlot > iRowCount)) iRowPointer = lSlot;

	}

	public int				GetCurrentListItem		() {
		return iRowPointer;
	}
	public void				SetCurrentListItem		(int lNew) {
		MoveToSlot				(lNew);
	}
	/// <summary>
	/// Has no body, so calls have no effect.
	/// </summary>
	public void				GetListItem				(int lId, string sItem) {

	}
	public void				SetAuditLevel			(int lSet) {
		miAuditLevel			= lSet;
	}
	public int				iAuditLevel				() {
		return miAuditLevel;
	}
	/// <summary>
	/// Takes the snapshot used by Undo and bDirty and turns on edit state.
	/// </summary>
	public void				Edit					() {
		mtSave					= mtProps;
		mbEdit					= true;
	}
	public void				Undo					() {
		if(mbEdit) mtProps		= mtSave;
	}
	/// <summary>
	/// Compares the current values with the last snapshot from Edit or MassEditStart, so the result
	/// is only meaningful once a snapshot has been taken after the last load.
	/// </summary>
	public bool				bDirty					() {

		return !(mtProps.Equals(mtSave));

	}
	/// <summary>
	/// An empty SpellCheckId marks an unsaved record; CommitBase replaces it with the guid the
	/// procedure returns.
	/// </summary>
	public bool				bNew					() {
		return		mtProps.SpellCheckId == Guid.Empty;
	}
	public string			ValidationErrorText		{
		get{ return msValidationErrorText; }
	}
	public enumSpellCheck_ERRORCODES ErrorCode		{
		get{ return mlValidationCode; }
	}

	/// <summary>
	/// Renders one column as a SQL literal. Strings are trimmed and their quotes doubled, so
	/// O'Brien becomes 'O''Brien'. IntId 0, an empty GuidId and a blank UserName become Null. Dates
	/// use invariant yyyy/MM/dd HH:mm:ss, so milliseconds are dropped. Unknown names give "".
	/// </summary>
	private string sDbFormat					(string asName) {

		const string		sDateFormat				= "yyyy/MM/dd HH:mm:ss";

		switch(asName) {

			case "SpellCheckId":

				return "'" + mtProps.SpellCheckId.ToString() + "'";

			case "IntId":

				if(mtProps.IntId == 0) return "Null";

				return mtProps.IntId.ToString();

			case "GuidId":

				if(mtProps.GuidId == Guid.Empty) return "Null";

				return "'" + mtProps.GuidId.ToString() + "'";

			case "EntityName":

				return "'" + mtProps.EntityName.Trim().Replace("'", "''") + "'";
			case "FieldName":

				return "'" + mtProps.FieldName.Trim().Replace("'", "''") + "'";
			case "MaxLength":

				return mtProps.MaxLength.ToString();
			case "EditDescription":

				return "'" + mtProps.EditDescription.Trim().Replace("'", "''") + "'";
			case "StartTs":

				return "'" + mtProps.StartTs.ToString(sDateFormat, CultureInfo.InvariantCulture) + "'";
			case "UserName":

				if(mtProps.UserName.Trim() == "") return "Null";

				return "'" + mtProps.UserName.Trim().Replace("'", "''") + "'";
			case "Status":

				return "'" + mtProps.Status.Trim().Replace("'", "''") + "'";
			case "StatusTs":

				return "'" + mtProps.StatusTs.ToString(sDateFormat, CultureInfo.InvariantCulture) + "'";
			case "HighlightCount":

				return mtProps.HighlightCount.ToString();

		}

		return "";

	}
	/// <summary>
	/// The order must match InsertFields and the procedure's parameters after the id; SpellCheckId
	/// is left out because callers pass it separately.
	/// </summary>
	private string InsertValues				() {
		string				sValues					= "";

		sValues += sDbFormat("IntId") + ", ";
		sValues += sDbFormat("GuidId") + ", ";
		sValues += sDbFormat("EntityName") + ", ";
		sValues += sDbFormat("FieldName") + ", ";
		sValues += sDbFormat("MaxLength") + ", ";
		sValues += sDbFormat("EditDescription") + ", ";
		sValues += sDbFormat("StartTs") + ", ";
		sValues += sDbFormat("UserName") + ", ";
		sValues += sDbFormat("Status") + ", ";
		sValues += sDbFormat("StatusTs") + ", ";
		sValues += sDbFormat("HighlightCount");

		return sValues;
	}

	private string			InsertFields			() {
		string				sFields					= "";

		sFields					+= "IntId, ";
		sFields					+= "GuidId, ";
		sFields					+= "EntityName, ";
		sFields					+= "FieldName, ";
		sFields					+= "MaxLength, ";
		sFields					+= "EditDescription, ";
		sFields					+= "StartTs, ";
		sFields					+= "UserName, ";
		sFields					+= "Status, ";
		sFields					+= "StatusTs, ";
		sFields					+= "HighlightCount";
		return sFields;

	}

	/// <summary>
	/// ItemSet reads columns by name, so this order matters only to ColumnHeading and the SELECT
	/// text.
	/// </summary>
	private string			LoadFields					() {

		string				sLoadList					= "";

		sLoadList				+= "SpellCheckId, ";
		sLoadList				+= "IntId, ";
		sLoadList				+= "GuidId, ";
		sLoadList				+= "EntityName, ";
		sLoadList				+= "FieldName, ";
		sLoadList				+= "MaxLength, ";
		sLoadList				+= "EditDescription, ";
		sLoadList				+= "StartTs, ";
		sLoadList				+= "UserName, ";
		sLoadList				+= "Status, ";
		sLoadList				+= "StatusTs, ";
		sLoadList				+= "HighlightCount";

		return sLoadList;

	}

	private void			CommitBase					() {

		if(BOGlobals.conn == null) {

			BOGlobals.conn = new SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
			BOGlobals.conn.Open();

		}

		// The arguments are the id, the eleven column values, the audit level, an empty string and
		// the user id.
		string				query						= @"exec zsp_SpellCheckCommit '{0}', {1}, {2}, '', {3}";

		query = string.Format(query, mtProps.SpellCheckId.ToString(), InsertValues(), miAuditLevel, mlUID.ToString());

		SqlCommand cmd;

		if(!BOGlobals.gbInTransaction) cmd = new SqlCommand(query, BOGlobals.conn);
		else cmd = new SqlCommand(query, BOGlobals.conn, BOGlobals.trans);

		using(SqlDataReader dr = cmd.ExecuteReader()) {

			// The first column of the first returned row replaces SpellCheckId, which gives a new
			// record its id; if no row comes back, the id is unchanged.
			if(dr.Read()) mtProps.SpellCheckId = dr.GetGuid(0);

		}

		if(!BOGlobals.gbInTransaction) {
			BOGlobals.conn.Close();
			BOGlobals.conn = null;
		}

	}

	private void			DeleteBase				(bool bHardDelete = true) {

		// Does nothing without a current row; otherwise it sends the current property values,
		// including any unsaved edits, not the DataSet row.
		if(iRowPointer == -1) return;

		string				query					= @"exec zsp_SpellCheckDelete '{0}', {1}, {2}, {3}, '', {4}";
		// 1 is passed for a hard delete and 0 otherwise, in the last procedure argument.
		string				delete					= bHardDelete ? "1" : "0";

		if(BOGlobals.conn == null) {
			BOGlobals.conn = new SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
			BOGlobals.conn.Open();
		}

		query = string.Format(query, mtProps.SpellCheckId.ToString(), InsertValues(), miAuditLevel, mlUID.ToString(), delete);

		SqlCommand cmd;

		if(!BOGlobals.gbInTransaction) cmd = new SqlCommand(query, BOGlobals.conn);
		else cmd = new SqlCommand(query, BOGlobals.conn, BOGlobals.trans);

		cmd.ExecuteNonQuery();

		if(!BOGlobals.gbInTransaction) {
			BOGlobals.conn.Close();
			BOGlobals.conn = null;
		}

	}

	private void			CriteriaDeleteBase		(string sCriteria, bool bHardDelete = true) {

		// Unlike DeleteBase, there is no row check; the criteria go in the slot DeleteBase leaves
		// as '', quoted with doubled quotes.
		string				query					= @"exec zsp_SpellCheckDelete '{0}', {1}, {2}, {3}, '{4}', {5}";
		string				delete					= bHardDelete ? "1" : "0";

		if(BOGlobals.conn == null) {
			BOGlobals.conn = new SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
			BOGlobals.conn.Open();
		}

		query = string.Format(query, mtProps.SpellCheckId.ToString(), InsertValues(), miAuditLevel, mlUID.ToString(), sCriteria.Replace("'", "''"), delete);

		SqlCommand cmd;

		if(!BOGlobals.gbInTransaction) cmd = new SqlCommand(query, BOGlobals.conn);
		else cmd = new SqlCommand(query, BOGlobals.conn, BOGlobals.trans);

		cmd.ExecuteNonQuery();

		if(!BOGlobals.gbInTransaction) {
			BOGlobals.conn.Close();
			BOGlobals.conn = null;
		}

	}

	/// <summary>
	/// Starting a mass edit resets the change list to "|", so columns recorded by an earlier mass
	/// edit are forgotten.
	/// </summary>
	public void				MassEditStart				() {

		mtSave						= mtProps;
		mbEdit						= true;

		msMassUpdateList			= "|";
		mbMassEditMode				= true;

	}

	/// <summary>
	/// Restores the properties from the snapshot, discarding values set during the mass edit, so
	/// MassEditCommit has to run before this.
	/// </summary>
	public void				MassEditEnd					() {

		mtProps						= mtSave;
		mbEdit						= false;

		msMassUpdateList			= "";
		mbMassEditMode				= false;

	}


	private void			MassEditRecord				(string sColumn) {

		if(mbMassEditMode) {

			// Because names are enclosed in pipes, a check for "|IntId|" cannot match inside
			// "|GuidId|", and setting a column twice records it once.
			if(!msMassUpdateList.Contains("|" + sColumn + "|")) {

				msMassUpdateList = msMassUpdateList + sColumn + "|";

			}

		}

	}

	/// <summary>
	/// Sends all twelve columns positionally, SpellCheckId included, with NULL for each column that
	/// was not set. Mass-edit mode is not checked, so without MassEditStart every value is NULL.
	/// </summary>
	public void				MassEditCommit				(string sCriteria) {

		string				query						= "exec zsp_SpellCheckCommit ";

		query += msMassUpdateList.Contains("|SpellCheckId|") ? sDbFormat("SpellCheckId") + ", " : "NULL, ";
		query += msMassUpdateList.Contains("|IntId|") ? sDbFormat("IntId") + ", " : "NULL, ";
		query += msMassUpdateList.Contains("|GuidId|") ? sDbFormat("GuidId") + ", " : "NULL, ";
		query += msMassUpdateList.Contains("|EntityName|") ? sDbFormat("EntityName") + ", " : "NULL, ";
		query += msMassUpdateList.Contains("|FieldName|") ? sDbFormat("FieldName") + ", " : "NULL, ";
		query += msMassUpdateList.Contains("|MaxLength|") ? sDbFormat("MaxLength") + ", " : "NULL, ";
		query += msMassUpdateList.Contains("|EditDescription|") ? sDbFormat("EditDescription") + ", " : "NULL, ";
		query += msMassUpdateList.Contains("|StartTs|") ? sDbFormat("StartTs") + ", " : "NULL, ";
		query += msMassUpdateList.Contains("|UserName|") ? sDbFormat("UserName") + ", " : "NULL, ";
		query += msMassUpdateList.Contains("|Status|") ? sDbFormat("Status") + ", " : "NULL, ";
		query += msMassUpdateList.Contains("|StatusTs|") ? sDbFormat("StatusTs") + ", " : "NULL, ";
		query += msMassUpdateList.Contains("|HighlightCount|") ? sDbFormat("HighlightCount") + ", " : "NULL, ";
		// Example: with only Status set to Done, audit level 2, user 5 and criteria EntityName =
		// 'X', the call is nine NULLs, 'Done', NULL, NULL, 2, 'EntityName = ''X''', 5.
		query = query + miAuditLevel.ToString() + ", '" + sCriteria.Replace("'", "''") + "', " + mlUID.ToString();

		if(BOGlobals.conn == null) {

			BOGlobals.conn = new SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
			BOGlobals.conn.Open();

		}

		SqlCommand cmd;

		if(!BOGlobals.gbInTransaction) cmd = new SqlCommand(query, BOGlobals.conn);
		else cmd = new SqlCommand(query, BOGlobals.conn, BOGlobals.trans);

		cmd.ExecuteNonQuery();

		if(!BOGlobals.gbInTransaction) {
			BOGlobals.conn.Close();
			BOGlobals.conn = null;
		}
	}


	/// <summary>
	/// Start a database transaction.
	/// </summary>
	public void				BeginTrans				() {

		// A second call inside a transaction does nothing, and there is no nesting count, so the
		// first CommitTrans or RollbackTrans ends the whole transaction.
		if(!BOGlobals.gbInTransaction) {

			BOGlobals.conn = new SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
			BOGlobals.conn.Open();
			BOGlobals.trans = BOGlobals.conn.BeginTransaction();
			BOGlobals.gbInTransaction = true;
			BOGlobals.gbTransactionError = false;

		}

	}

	/// <summary>
	/// Commit changes in a transaction.
	/// </summary>
	public void				CommitTrans				() {

		if(BOGlobals.gbInTransaction) {

			// Closes and nulls the shared connection, so the next call opens a new one without a
			// transaction.
			BOGlobals.trans.Commit();
			BOGlobals.trans = null;
			BOGlobals.conn.Close();
			BOGlobals.conn = null;
			BOGlobals.gbInTransaction = false;

		}

	}

	/// <summary>
	/// Rollback changes in transaction.
	/// </summary>
	public void				RollbackTrans			() {

		if(BOGlobals.gbInTransaction) {

			// Leaves gbTransactionError as it is; nothing in this class sets that flag to true.
			BOGlobals.trans.Rollback();
			BOGlobals.trans = null;
			BOGlobals.conn.Close();
			BOGlobals.conn = null;
			BOGlobals.gbInTransaction = false;

		}

	}

	/// <summary>
	/// Reads history rows with action 'D' from zzSpellCheck, aliased as SpellCheck so the same
	/// column list and DataSet table name work with ItemSet.
	/// </summary>
	private void			LoadDeletesBase				(DateTime dFrom, DateTime dTo) {

		if(BOGlobals.conn == null) {

			BOGlobals.conn = new SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
			BOGlobals.conn.Open();

		}

		SqlDataAdapter da;
		SqlCommand cmd;

		if(!BOGlobals.gbInTransaction) {

			// Both bounds are exclusive and use milliseconds; rows come back ordered by zzTs.
			cmd = new SqlCommand("SELECT " + LoadFields() + " FROM zzSpellCheck SpellCheck WHERE zzAction = 'D' AND zzTs > '" + dFrom.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' AND zzTs < '" + dTo.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' ORDER BY zzTs", BOGlobals.conn);

		} else { // transaction mode

			cmd = new SqlCommand("SELECT " + LoadFields() + " FROM zzSpellCheck SpellCheck WHERE zzAction = 'D' AND zzTs > '" + dFrom.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' AND zzTs < '" + dTo.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' ORDER BY zzTs", BOGlobals.conn, BOGlobals.trans);

		}

		da = new SqlDataAdapter(cmd);
		ds = new DataSet();

		da.Fill(ds, "SpellCheck");

		iRowCount = ds.Tables["SpellCheck"].Rows.Count;

		if(iRowCount != 0) {

			iRowPointer = 0;

			ItemSet();

		} else {

			iRowPointer = -1;

			ItemSet();

		}

		mbEdit						= false;
		mlValidationCode			= enumSpellCheck_ERRORCODES.SPELLCHECK_OKAY;

		if(!BOGlobals.gbInTransaction) {
			BOGlobals.conn.Close();
			BOGlobals.conn = null;
		}

	}

	private void			LoadInsertsUpdatesBase		(DateTime dFrom, DateTime dTo) {

		// Returns the current SpellCheck rows whose id has an 'I' or 'U' history entry in the
		// range, not the historic versions, so rows deleted since then are absent.
		LoadBase("SpellCheckId IN (SELECT SpellCheckId FROM zzSpellCheck WHERE zzTs > '" + dFrom.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' AND zzTs < '" + dTo.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' AND zzAction IN ('I','U'))", 0);

	}

	public string			GetDeleteCommand		() {

		// Builds the soft-delete call text, with the flag fixed at 0, without running it.
		return string.Format(@"EXEC zsp_SpellCheckDelete '{0}', {1}, {2}, {3},'',0", mtProps.SpellCheckId, InsertValues(), miAuditLevel, mlUID);

	}

	public string			GetCommitCommand		() {

		// Builds the same call text that CommitBase runs, without running it or reading back an
		// id.
		return string.Format(@"EXEC zsp_SpellCheckCommit '{0}', {1}, {2}, '', {3}", mtProps.SpellCheckId, InsertValues(), miAuditLevel, mlUID);

	}

	public int				ListCount				() {
		return iRowCount;
	}

	public void				SetUserID				(int lUID, bool bGlobal = false) {

		mlUID						= lUID;

		// With bGlobal set, instances built afterwards also take this id.
		if(bGlobal) BOGlobals.glUID	= lUID;

	}

	public int				UserID					{
		get{ return mlUID; }
	}

	public int				GlobalUserID			{
		get { return BOGlobals.glUID; }
	}

	public string			ColumnHeading					() {

		// Gives the column names from LoadFields, separated by tabs instead of ", ".
		return LoadFields().Replace(", ", "\t");

	}

	public string			ColumnList						() {

		string				str							= "";

		// The {tab} placeholder lets real tabs inside values be stripped before the separators are
		// inserted. Null columns show as the text Null.
		str						= mtProps.SpellCheckId.ToString() + "{tab}" + string.Join("{tab}", Array.ConvertAll(InsertFields().Split(new[] { ", " }, StringSplitOptions.None), sDbFormat));

		str = str.Replace("\r\n", "<LF>");
		str = str.Replace("\t", "");
		// All single quotes are removed, including those inside values, so O'Brien, formatted as
		// 'O''Brien', appears as OBrien.
		str = str.Replace("'", "");

		str = str.Replace("{tab}", "\t");


		return str;

	}

	/// <summary>
	/// Has no body, so calls have no effect.
	/// </summary>
	public void				UiToObj							(string asName, string asValue, bool bMassUpdateMode = false) {

	}

	public void				Initialize						() {

	}

	/// <summary>
	/// Reports the shared transaction state, which BeginTrans on any instance changes.
	/// </summary>
	public bool				bInTransaction			{
		get{ return BOGlobals.gbInTransaction; }
	}

	public bool				bTransactionError		{
		get{ return BOGlobals.gbTransactionError; }
	}
}

}
