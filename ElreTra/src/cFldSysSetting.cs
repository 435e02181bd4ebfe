/*
 * Holds one FldSysSetting record at a time in mtProps and walks a loaded result set with a row
 * pointer. Load methods fill a DataSet and copy the current row into mtProps through ItemSet. The
 * Move methods shift only the pointer, so callers call ItemSet to refresh the fields. Writes and
 * deletes are sent as stored-procedure calls whose argument text comes from sDbFormat. Connection,
 * transaction and credentials live in static BOGlobals fields shared by every instance: outside a
 * transaction each call opens and closes its own connection, while BeginTrans keeps one open until
 * CommitTrans or RollbackTrans.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Globalization;

namespace ElreTra
{
    //Business class for FldSysSetting
    
    public class cFldSysSetting
    {
        /// <summary>
        /// Current record values; every property reads and writes here, and ItemSet and BlankBase
        /// overwrite it.
        /// </summary>
        private cFldSysSettingStruct mtProps;
        /// <summary>
        /// Snapshot taken by Edit and MassEditStart; Undo and MassEditEnd restore it and bDirty
        /// compares against it.
        /// </summary>
        private cFldSysSettingStruct mtSave;
        /// <summary>
        /// Index into the loaded rows; -1 means no current row, and iRowCount means past the last
        /// row.
        /// </summary>
        private int iRowPointer;
        private int iRowCount;
        /// <summary>
        /// Passed to every stored procedure; 2 is the default set here and in Login.
        /// </summary>
        private int miAuditLevel;
        /// <summary>
        /// Reset to FLDSYSSETTING_OKAY after each load.
        /// </summary>
        private enumFldSysSetting_ERRORCODES mlValidationCode;
        private string msValidationErrorText;
        /// <summary>
        /// Pipe-delimited names of columns set during mass edit, e.g. "|SettingName|ForTablet|".
        /// </summary>
        private string msMassUpdateList;
        private bool mbMassEditMode;
        /// <summary>
        /// User id sent to the procedures; copied from BOGlobals.glUID at construction, so later
        /// global changes reach this instance only through SetUserID.
        /// </summary>
        private int mlUID;
        /// <summary>
        /// Set by Edit and MassEditStart; Undo restores mtSave only while this is true, and loads
        /// clear it.
        /// </summary>
        private bool mbEdit;
        /// <summary>
        /// Replaced by each load; the rows are always read from its table named "FldSysSetting".
        /// </summary>
        private System.Data.DataSet ds;
        
        #region Base Business Class Header code
        
        /// <summary>
        /// Resets mtProps to empty defaults without moving the row pointer.
        /// </summary>
        public void Blank()
        {
	        BlankBase();
        }
        
        
        /// <summary>
        /// sCriteria is placed verbatim after WHERE; an empty string loads all rows, and lTop of 0
        /// means no TOP limit.
        /// </summary>
        public void Load(string sCriteria, int lTop = 0)
        {
	        LoadBase (sCriteria, lTop) ;
        }
        
        /// <summary>
        /// After the commit procedure runs, a returned Guid replaces FldSysSettingId, so a new
        /// record gains its id here.
        /// </summary>
        public void Commit()
        {
	        CommitBase();
        }
        
        /// <summary>
        /// Does nothing when no row is current; bHardDelete travels to the procedure as 1 or 0.
        /// </summary>
        public void Delete(bool bHardDelete = true)
        {
	        DeleteBase(bHardDelete);
        }
        
        
        public void CriteriaDelete(string sCriteria, bool bHardDelete = true)
        {
	        CriteriaDeleteBase(sCriteria, bHardDelete);
        }
        
        
        /// <summary>
        /// Returns true without inspecting any field.
        /// </summary>
        public bool bValid(string sNewLine="\r\n")
        {
            return true;
        }
        
        /// <summary>
        /// Loads deletion entries from the audit table for the given period, using the same cursor
        /// as Load.
        /// </summary>
        public void LoadDeletes(System.DateTime dFrom, System.DateTime dTo)
        {
            LoadDeletesBase (dFrom, dTo);
        }
        
        /// <summary>
        /// Loads current rows from the main table whose ids were inserted or updated in the audit
        /// table during the period.
        /// </summary>
        public void LoadInsertsUpdates(System.DateTime dFrom, System.DateTime dTo)
        {
            LoadInsertsUpdatesBase(dFrom, dTo);
        }
        
        public cFldSysSetting()
        {
            iRowPointer = -1;
            iRowCount = 0;
            miAuditLevel = 2; //use all elements in audit
            mlValidationCode = enumFldSysSetting_ERRORCODES.FLDSYSSETTING_OKAY;
            msValidationErrorText = "";
            msMassUpdateList = "";
            mbMassEditMode = false;
            mlUID = BOGlobals.glUID;
        }
        
        /// <summary>
        /// Credentials go into statics shared by every instance; conn and trans are set to null, so
        /// the next data call builds a fresh connection from these values.
        /// </summary>
        public void Login(string sServer, string sDatabase, string sUser, string sPassword)
        {
            iRowPointer = -1;
            iRowCount = 0;
            miAuditLevel = 2; //use all elements in audit
            BOGlobals.conn = null;
            BOGlobals.trans = null;
            BOGlobals.gbInTransaction = false;
            BOGlobals.gbTransactionError = false;
            BOGlobals.gsServer = sServer;
            BOGlobals.gsDatabase = sDatabase;
            BOGlobals.gsUser = sUser;
            BOGlobals.gsPassword = sPassword;
        }
        #endregion Business Class Header Code
        #region Base Business Class DBAccess code
        //Base update database functions
        private void LoadBase(string sCriteria, int lTop = 0)
        {
	        // Inside a transaction the connection from BeginTrans already exists and is reused.
	        if (BOGlobals.conn == null)
	        {
                BOGlobals.conn = new System.Data.SqlClient.SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword );
		        BOGlobals.conn.Open();
	        }
	        SqlCommand cmd;
	        SqlDataAdapter da;
	
	        // Eight branches cover transaction or not, criteria or not, TOP or not; inside a
	        // transaction the command must carry BOGlobals.trans, because SqlClient rejects
	        // commands on a connection with a pending local transaction unless they are enlisted.
	        if(!BOGlobals.gbInTransaction)
	        {
		        if(sCriteria == "") {
			        if (lTop==0) {
				        cmd = new System.Data.SqlClient.SqlCommand("SELECT " + LoadFields() + " FROM FldSysSetting", BOGlobals.conn);
				        da = new System.Data.SqlClient.SqlDataAdapter(cmd);
			        }
			        else {
				        // With lTop 5 and empty criteria this gives "SELECT TOP 5 FldSysSettingId,
				        // SettingName, ... EmployeeId FROM FldSysSetting".
				        cmd = new System.Data.SqlClient.SqlCommand("SELECT TOP "+lTop.ToString()+" " + LoadFields() + " FROM FldSysSetting", BOGlobals.conn);
				        da = new System.Data.SqlClient.SqlDataAdapter(cmd);
			        }
		        }
		        else
		        {
			        if (lTop==0) {
				        cmd = new System.Data.SqlClient.SqlCommand("SELECT " + LoadFields() + " FROM FldSysSetting WHERE " + sCriteria, BOGlobals.conn);
				        da = new System.Data.SqlClient.SqlDataAdapter(cmd);
			        }
			        else {
				        cmd = new System.Data.SqlClient.SqlCommand("SELECT TOP "+lTop.ToString()+" " + LoadFields() + " FROM FldSysSetting WHERE " + sCriteria, BOGlobals.conn);
				        da = new System.Data.SqlClient.SqlDataAdapter(cmd);
			        }
		        }
	        }
	        else
	        {
		        if(sCriteria == "") {
			        if (lTop==0) {
				        cmd = new System.Data.SqlClient.SqlCommand("SELECT " + LoadFields() + " FROM FldSysSetting", BOGlobals.conn, BOGlobals.trans);
				        da = new System.Data.SqlClient.SqlDataAdapter(cmd);
			        }
			        else {
				        cmd = new System.Data.SqlClient.SqlCommand("SELECT TOP "+lTop.ToString()+" " + LoadFields() + " FROM FldSysSetting", BOGlobals.conn, BOGlobals.trans);
				        da = new System.Data.SqlClient.SqlDataAdapter(cmd);
			        }
		        } else {
			        if (lTop==0) {
				        cmd = new System.Data.SqlClient.SqlCommand("SELECT " + LoadFields() + " FROM FldSysSetting WHERE " + sCriteria, BOGlobals.conn, BOGlobals.trans);
				        da = new System.Data.SqlClient.SqlDataAdapter(cmd);
			        }
			        else {
				        cmd = new System.Data.SqlClient.SqlCommand("SELECT TOP "+lTop.ToString()+" " + LoadFields() + " FROM FldSysSetting WHERE " + sCriteria, BOGlobals.conn, BOGlobals.trans);
				        da = new System.Data.SqlClient.SqlDataAdapter(cmd);
			        }
		        }
	        }

            // A new DataSet drops rows from any earlier load.
            ds = new DataSet();
            da.Fill(ds, "FldSysSetting");

            // With rows the cursor starts on row 0 and loads it; with none the pointer is -1 and
            // ItemSet blanks the fields.
            iRowCount = ds.Tables["FldSysSetting"].Rows.Count;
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
            
            mbEdit = false;
            mlValidationCode = enumFldSysSetting_ERRORCODES.FLDSYSSETTING_OKAY;

            // The connection is closed only outside a transaction, so an open transaction keeps
            // its connection.
            if (!BOGlobals.gbInTransaction)
	        {
                BOGlobals.conn.Close();
		        BOGlobals.conn = null;
	        }
        }
        
        /// <summary>
        /// Copies the row at the pointer into mtProps, or blanks it when the pointer is -1 or past
        /// the end; loads call it, but the Move methods do not.
        /// </summary>
        public void ItemSet()
        {
            if ((iRowPointer ==-1)  || (iRowPointer > iRowCount-1))
            {
                Blank();
            }
            else
            {

                // A DBNull value converts to "" with ToString, so a null id becomes Guid.Empty,
                // which bNew reports as a new record.
                mtProps.FldSysSettingId = ds.Tables["FldSysSetting"].Rows[iRowPointer]["FldSysSettingId"].ToString() == "" ? System.Guid.Empty : (System.Guid)ds.Tables["FldSysSetting"].Rows[iRowPointer]["FldSysSettingId"];
                mtProps.SettingName = ds.Tables["FldSysSetting"].Rows[iRowPointer]["SettingName"].ToString();
                mtProps.SettingValue = ds.Tables["FldSysSetting"].Rows[iRowPointer]["SettingValue"].ToString();
                mtProps.ForOffice = ds.Tables["FldSysSetting"].Rows[iRowPointer]["ForOffice"].ToString();
                mtProps.ForTablet = ds.Tables["FldSysSetting"].Rows[iRowPointer]["ForTablet"].ToString();
                mtProps.ForEmployee = ds.Tables["FldSysSetting"].Rows[iRowPointer]["ForEmployee"].ToString();
                // A null EmployeeId becomes 0; a non-null value is cast directly to int.
                mtProps.EmployeeId = ds.Tables["FldSysSetting"].Rows[iRowPointer]["EmployeeId"].ToString() == "" ? 0 : (int)ds.Tables["FldSysSetting"].Rows[iRowPointer]["EmployeeId"];
		        
            }
        }
    
    
        private void BlankBase()
        {
            mtProps.FldSysSettingId = System.Guid.Empty;
            mtProps.SettingName = "";
            mtProps.SettingValue = "";
            mtProps.ForOffice = "";
            mtProps.ForTablet = "";
            mtProps.ForEmployee = "";
            mtProps.EmployeeId = 0;
		   
        }



        /// <summary>
        /// With 3 rows the pointer runs 0, 1, 2 and then 3, where this returns true; -1 also counts
        /// as end.
        /// </summary>
        public bool EOF()
        {
            if ((iRowPointer ==-1) || (iRowPointer > iRowCount-1))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Advances from the last row to iRowCount, the end position, and stays put once EOF;
        /// mtProps keeps the old row until ItemSet is called.
        /// </summary>
        public void MoveNext()
        {
            if (!((iRowPointer ==-1) || (iRowPointer > iRowCount-1)))
            {
                iRowPointer = iRowPointer + 1;
            }
        }
        /// <summary>
        /// Each setter also records its column name while mass edit mode is on; otherwise only
        /// mtProps changes.
        /// </summary>
        public System.Guid FldSysSettingId
        {
            get {return mtProps.FldSysSettingId;}
            set
            {
                mtProps.FldSysSettingId = value;
                MassEditRecord("FldSysSettingId");
            }
        }
        public string SettingName
        {
            get {return mtProps.SettingName;}
            set
            {
                mtProps.SettingName = value;
                MassEditRecord("SettingName");
            }
        }
        public string SettingValue
        {
            get {return mtProps.SettingValue;}
            set
            {
                mtProps.SettingValue = value;
                MassEditRecord("SettingValue");
            }
        }
        public string ForOffice
        {
            get {return mtProps.ForOffice;}
            set
            {
                mtProps.ForOffice = value;
                MassEditRecord("ForOffice");
            }
        }
        public string ForTablet
        {
            get {return mtProps.ForTablet;}
            set
            {
                mtProps.ForTablet = value;
                MassEditRecord("ForTablet");
            }
        }
        public string ForEmployee
        {
            get {return mtProps.ForEmployee;}
            set
            {
                mtProps.ForEmployee = value;
                MassEditRecord("ForEmployee");
            }
        }
        public int EmployeeId
        {
            get {return mtProps.EmployeeId;}
            set
            {
                mtProps.EmployeeId = value;
                MassEditRecord("EmployeeId");
            }
        }

        public string TableName
        {
            get {return "FldSysSetting";}
        }
		      
       
        /// <summary>
        /// Moves to row 0, or to -1 when nothing is loaded; fields are not refreshed.
        /// </summary>
        public void MoveFirst()
        {
            if (iRowCount != 0)
            {
                iRowPointer = 0;
            }
            else
            {
                iRowPointer = -1;
            }
        }
  
        /// <summary>
        /// With 4 rows this sets the pointer to 3.
        /// </summary>
        public void MoveLast()
        {
            if (iRowCount != 0)
            {
                iRowPointer = iRowCount -1;
            }
            else
            {
                iRowPointer = -1;
            }
        }
 
        /// <summary>
        /// From row 0 the pointer drops to -1 (EOF); from iRowCount, the end position, it steps
        /// back to the last row; a pointer above iRowCount stays unchanged.
        /// </summary>
        public void MovePrevious()
        {
            if (iRowPointer <= 0)
            {
                iRowPointer = -1;
            }
            else
            {
                if (iRowPointer <= iRowCount)
                {
                    iRowPointer = iRowPointer -1;
                }
            }
        }
        /// <summary>
        /// Accepts -1 through iRowCount inclusive and ignores any other value.
        /// </summary>
        public void MoveToSlot(int lSlot)
        {
            if (lSlot >= -1 && lSlot <= iRowCount)
	            iRowPointer = lSlot;
        }
        public int GetCurrentListItem()
        {
	        return iRowPointer;
        }        
        public void SetCurrentListItem(int lNew)
        {
	        MoveToSlot(lNew);
        }
        public void GetListItem (int lId, string sItem)
        {
        }
        public void SetAuditLevel(int lSet)
        {
            miAuditLevel = lSet;
        }
        public int iAuditLevel()
        {
            return miAuditLevel;
        }
        /// <summary>
        /// Snapshots the current values so Undo can restore them and bDirty can compare against
        /// them.
        /// </summary>
        public void Edit()
        {
            mtSave = mtProps;
            mbEdit = true;
        }
        /// <summary>
        /// Has no effect unless Edit or MassEditStart ran since the last load.
        /// </summary>
        public void Undo()
        {
            if (mbEdit)
                mtProps = mtSave;
        }
        public bool bDirty()
        {
	        return !mtProps.Equals(mtSave);
        }
        /// <summary>
        /// An empty id marks a record that has not been committed; CommitBase fills the id from the
        /// procedure result.
        /// </summary>
        public bool bNew()
        {
	        return mtProps.FldSysSettingId  == System.Guid.Empty;
        }
        public string ValidationErrorText
        {
            get
            {
                return msValidationErrorText;
            }
        }
        public enumFldSysSetting_ERRORCODES ErrorCode
        {
            get
            {
                return mlValidationCode;
            }
        }

        // sDbFormat is used to format the record in SQL format. Strings are quoted and escaped,
        //  and an EmployeeId of 0 becomes NULL.
        private string sDbFormat(string asName)
        {
            switch (asName)
            {
                case "SettingName": return "'" + mtProps.SettingName.Trim().Replace("'","''") + "'";
                case "FldSysSettingId":	return "'" + mtProps.FldSysSettingId.ToString() + "'";
                case "SettingValue": return "'" + mtProps.SettingValue.Trim().Replace("'","''") + "'";
                case "ForOffice": return "'" + mtProps.ForOffice.Trim().Replace("'","''") + "'";
                case "ForTablet": return "'" + mtProps.ForTablet.Trim().Replace("'","''") + "'";
                case "ForEmployee": return "'" + mtProps.ForEmployee.Trim().Replace("'","''") + "'";
                case "EmployeeId": return mtProps.EmployeeId == 0 ? "Null" : mtProps.EmployeeId.ToString() ;
		    }
            return "";
        }
        
        // insert the column values into SQL format
        private string InsertValues()
        {
            string sRetval = "";

            sRetval += sDbFormat("SettingName") + ", ";
            sRetval += sDbFormat("SettingValue") + ", ";
            sRetval += sDbFormat("ForOffice") + ", ";
            sRetval += sDbFormat("ForTablet") + ", ";
            sRetval += sDbFormat("ForEmployee") + ", ";
            sRetval += sDbFormat("EmployeeId");
            return sRetval;
        }
        
        // insert the column names into SQL format
		private string InsertFields()
		{
			string sRetval = "";
			
			sRetval += "SettingName, ";
			sRetval += "SettingValue, ";
			sRetval += "ForOffice, ";
			sRetval += "ForTablet, ";
			sRetval += "ForEmployee, ";
			sRetval += "EmployeeId";
			return sRetval;
		}
		
		/// <summary>
		/// ItemSet reads columns by name, but ColumnHeading shows them in this order.
		/// </summary>
		private string LoadFields()
		{
			string sRetval = "";
			
			sRetval += "FldSysSettingId, ";
			sRetval += "SettingName, ";
			sRetval += "SettingValue, ";
			sRetval += "ForOffice, ";
			sRetval += "ForTablet, ";
			sRetval += "ForEmployee, ";
			sRetval += "EmployeeId";
			return sRetval;
		}

        
        private void CommitBase()
        {
            
		    if (BOGlobals.conn == null)
		    {
                BOGlobals.conn = new System.Data.SqlClient.SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
                BOGlobals.conn.Open();
		    }
		    // Arguments are the quoted id, the six values, the audit level, an empty criteria
		    // string and the user id.
		    string sCmd = String.Format("exec zsp_FldSysSettingCommit '{0}', {1}, {2}, '', {3}",mtProps.FldSysSettingId.ToString(),  InsertValues(), miAuditLevel, mlUID);
            SqlCommand cmd;
		    if (!BOGlobals.gbInTransaction)
			    cmd = new System.Data.SqlClient.SqlCommand(sCmd, BOGlobals.conn);
		    else
			    cmd = new System.Data.SqlClient.SqlCommand(sCmd, BOGlobals.conn, BOGlobals.trans);
			
		    // The using block closes the reader before the connection is closed or reused; without
		    // MARS another command cannot run on that connection while a reader is open.
		    using(SqlDataReader rdr = cmd.ExecuteReader())
		    {
		        if (rdr.Read())                           
                    mtProps.FldSysSettingId = rdr.GetGuid(0);
            }
            if (!BOGlobals.gbInTransaction)
	        {
                BOGlobals.conn.Close();
                BOGlobals.conn = null;
		    }
        }

        
      
        private void DeleteBase(bool bHardDelete = true)
        {
            // Only the pointer is checked; the values sent come from mtProps, so the deleted
            // record is whatever ItemSet or the setters last put there.
            if (iRowPointer ==-1)
            {
                return;
            }
            string sDel= (bHardDelete==true?"1":"0");
            if (BOGlobals.conn == null)
		    {
		        BOGlobals.conn = new System.Data.SqlClient.SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
		        BOGlobals.conn.Open();
		    }

            string sCmd; 
            // The order differs from commit: the user id comes before the empty criteria, and the
            // hard-delete flag comes last.
            sCmd = String.Format("exec zsp_FldSysSettingDelete '{0}', {1}, {2}, {3}, '', {4}",mtProps.FldSysSettingId.ToString(), InsertValues(), miAuditLevel, mlUID, sDel);

            SqlCommand cmd;
	        if (!BOGlobals.gbInTransaction)
		        cmd = new System.Data.SqlClient.SqlCommand(sCmd, BOGlobals.conn);
	        else
		        cmd = new System.Data.SqlClient.SqlCommand(sCmd, BOGlobals.conn, BOGlobals.trans);					
            cmd.ExecuteNonQuery(); 
            if (!BOGlobals.gbInTransaction)
	        {
                BOGlobals.conn.Close();
                BOGlobals.conn = null;
            }
        }

        private void CriteriaDeleteBase(string sCriteria, bool bHardDelete = true)
        {
	        string sCmd;
	        string sDel= (bHardDelete==true?"1":"0");
	
	        if (BOGlobals.conn == null)
	        {
                BOGlobals.conn = new System.Data.SqlClient.SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
                BOGlobals.conn.Open();
	        }
	        // Criteria text has its quotes doubled so it reaches the procedure as one string
	        // literal; unlike Delete, no current row is required.
	        sCmd = String.Format("exec zsp_FldSysSettingDelete '{0}', {1}, {2}, {3}, '{4}', {5}",mtProps.FldSysSettingId.ToString(), InsertValues(), miAuditLevel, mlUID, sCriteria.Replace("'","''"), sDel);

            SqlCommand cmd;
	        if (!BOGlobals.gbInTransaction)
		        cmd = new System.Data.SqlClient.SqlCommand(sCmd, BOGlobals.conn);
	        else
		        cmd = new System.Data.SqlClient.SqlCommand(sCmd, BOGlobals.conn, BOGlobals.trans);					
            cmd.ExecuteNonQuery(); 
            if (!BOGlobals.gbInTransaction)
	        {
                BOGlobals.conn.Close();
		        BOGlobals.conn = null;
	        }
        }
      
		   
 		//Mass Edit in Grid functions
		public void MassEditStart()
		{
            // Starting the list with "|" lets every name be wrapped as "|Name|", so a check for
            // "|Name|" cannot match part of a longer name.
            mtSave = mtProps;
            mbEdit = true;
            msMassUpdateList = "|";
			mbMassEditMode = true;
		}
		
		public void MassEditEnd()
		{
            // Restores the snapshot, so values typed during mass edit are discarded after they
            // have been committed or abandoned.
            mtProps = mtSave;
            mbEdit = false;
			msMassUpdateList = "";
			mbMassEditMode = false;
		}
		
		
		
		private void MassEditRecord(string sColumn)
		{
			if (mbMassEditMode)
			{
				// Setting SettingName, then ForTablet, then SettingName again leaves
				// "|SettingName|ForTablet|".
				if (msMassUpdateList.Contains("|" + sColumn + "|") == false)
				{
					msMassUpdateList = msMassUpdateList + sColumn + "|";
				}
			}
		}
		
		/// <summary>
		/// Untouched columns are sent as NULL so the procedure can tell which columns to change;
		/// sCriteria fills the slot where CommitBase sends ''. Mode and list stay set until
		/// MassEditEnd.
		/// </summary>
		public void MassEditCommit(string sCriteria)
		{
            string sCmd;
            sCmd = "exec zsp_FldSysSettingCommit ";
            // The id slot is NULL unless FldSysSettingId itself was set during mass edit.
            sCmd += msMassUpdateList.Contains("|FldSysSettingId|") ? sDbFormat("FldSysSettingId")+ ", " : "NULL, ";
            sCmd += msMassUpdateList.Contains("|SettingName|") ? sDbFormat("SettingName")+ ", " : "NULL, ";
            sCmd += msMassUpdateList.Contains("|SettingValue|") ? sDbFormat("SettingValue")+ ", " : "NULL, ";
            sCmd += msMassUpdateList.Contains("|ForOffice|") ? sDbFormat("ForOffice")+ ", " : "NULL, ";
            sCmd += msMassUpdateList.Contains("|ForTablet|") ? sDbFormat("ForTablet")+ ", " : "NULL, ";
            sCmd += msMassUpdateList.Contains("|ForEmployee|") ? sDbFormat("ForEmployee")+ ", " : "NULL, ";
            // A touched EmployeeId of 0 also formats as Null, so it reads the same as an untouched
            // column.
            sCmd += msMassUpdateList.Contains("|EmployeeId|") ? sDbFormat("EmployeeId")+ ", " : "NULL, ";
            sCmd += miAuditLevel.ToString() + ", '" + sCriteria.Replace("'","''") + "', " + mlUID;

            if (BOGlobals.conn == null)
		    {
		        BOGlobals.conn = new System.Data.SqlClient.SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
		        BOGlobals.conn.Open();
		    }

            SqlCommand cmd;
	        if (!BOGlobals.gbInTransaction)
		        cmd = new System.Data.SqlClient.SqlCommand(sCmd, BOGlobals.conn);
	        else
		        cmd = new System.Data.SqlClient.SqlCommand(sCmd, BOGlobals.conn, BOGlobals.trans);					
            cmd.ExecuteNonQuery(); 
            if (!BOGlobals.gbInTransaction)
	        {
                BOGlobals.conn.Close();
                BOGlobals.conn = null;
            }
        }
        
        //Functions for transactions
        public void BeginTrans()
        {
           // Does nothing if a transaction is already open; since the connection is static, the
           // transaction spans every business object until committed or rolled back.
           if ((!BOGlobals.gbInTransaction)) 
	       {
		        BOGlobals.conn = new System.Data.SqlClient.SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
		        BOGlobals.conn.Open();	
		        BOGlobals.trans = BOGlobals.conn.BeginTransaction();
		        BOGlobals.gbInTransaction = true;
		        BOGlobals.gbTransactionError = false;
		    }	    
        }
        
        public void CommitTrans()
        {
           // Commits before closing the connection, then clears the shared state so later calls
           // open their own connections again.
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
                // Does nothing outside a transaction; otherwise it undoes all work done on the
                // shared connection since BeginTrans.
                BOGlobals.trans.Rollback();
                BOGlobals.trans = null;
                BOGlobals.conn.Close();
                BOGlobals.conn = null;
                BOGlobals.gbInTransaction = false;
            }
        }
        
        //Functions for Update Lists
        private void LoadDeletesBase(System.DateTime dFrom, System.DateTime dTo)
        {
	        if (BOGlobals.conn == null)
	        {
                BOGlobals.conn = new System.Data.SqlClient.SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword );
		        BOGlobals.conn.Open();
	        }
	        SqlCommand cmd;
	        SqlDataAdapter da;
	
	        if(!BOGlobals.gbInTransaction)
	        {
		        // The alias keeps the DataSet table and column list the same as for a normal load;
		        // the bounds are exclusive, and the timestamps use a fixed pattern independent of
		        // the thread culture.
		        cmd = new System.Data.SqlClient.SqlCommand("SELECT " + LoadFields() + " FROM zzFldSysSetting FldSysSetting WHERE zzAction = 'D' AND " +
		            "zzTs > '" + dFrom.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' AND zzTs < '" + dTo.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' ORDER BY zzTs", BOGlobals.conn);
	        }
	        else
	        {
		        cmd = new System.Data.SqlClient.SqlCommand("SELECT " + LoadFields() + " FROM zzFldSysSetting FldSysSetting WHERE zzAction = 'D' AND " +
		            "zzTs > '" + dFrom.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' AND zzTs < '" + dTo.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' ORDER BY zzTs", BOGlobals.conn, BOGlobals.trans);
	        }
	        da = new System.Data.SqlClient.SqlDataAdapter(cmd);

            ds = new DataSet();
            da.Fill(ds, "FldSysSetting");

            // Positions the cursor exactly as LoadBase does.
            iRowCount = ds.Tables["FldSysSetting"].Rows.Count;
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
            
            mbEdit = false;
            mlValidationCode = enumFldSysSetting_ERRORCODES.FLDSYSSETTING_OKAY;

            if (!BOGlobals.gbInTransaction)
	        {
                BOGlobals.conn.Close();
		        BOGlobals.conn = null;
	        }
	    
        }
        
        private void LoadInsertsUpdatesBase(System.DateTime dFrom, System.DateTime dTo)
        {
		
	        // A matching id loads the current row from the main table, not its state at audit
	        // time; ids no longer in the main table return nothing.
	        LoadBase("FldSysSettingId IN (SELECT FldSysSettingId FROM zzFldSysSetting WHERE zzTs > '" + dFrom.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' AND zzTs < '" + dTo.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' AND zzAction IN ('I','U'))");
		
        }
        
        public string GetDeleteCommand()
        {
            // Builds the same text as a soft Delete without running it, so a caller can send it
            // elsewhere.
            return string.Format("EXEC zsp_FldSysSettingDelete '{0}', {1}, {2}, {3},'',0",mtProps.FldSysSettingId, InsertValues(), miAuditLevel, mlUID);

        }
        
        public string GetCommitCommand()
        {
            // Builds the same text CommitBase runs, without running it.
            return string.Format("EXEC zsp_FldSysSettingCommit '{0}', {1}, {2}, '', {3}",mtProps.FldSysSettingId, InsertValues(), miAuditLevel, mlUID);

        }
        
        public int ListCount()
        {
            return iRowCount;
        }


        
        //Interface mode helper functions
        public void SetUserID(int lUID, bool bGlobal = false)
        {
            // With bGlobal true, instances constructed later also take this id.
            mlUID = lUID;
            if (bGlobal == true)
                BOGlobals.glUID = lUID;
        }
        
        public int UserID
        {
            get
            {
                return mlUID;
            }
        }
        
        public int GlobalUserID
        {
            get
            {
                return BOGlobals.glUID;
            }
        }
        
        public string ColumnHeading()
        {
            // Gives "FldSysSettingId\tSettingName\t...\tEmployeeId".
            return LoadFields().Replace(", ","\t"); //convert to tab format
        }
        
        public string ColumnList() {
            string sList = "";

            
            // Builds the id followed by each insert field run through sDbFormat, separated by a
            // placeholder rather than a tab.
            sList = mtProps.FldSysSettingId.ToString() + "{tab}" + string.Join("{tab}", Array.ConvertAll(InsertFields().Split(new[] { ", " }, StringSplitOptions.None), sDbFormat));
            sList = sList.Replace("\r\n", "<LF>");
            // Tabs inside the data are removed before the placeholder becomes a tab, so only field
            // separators end up as tabs.
            sList = sList.Replace("\t", "");
            // Strips the quotes sDbFormat added, along with quotes in the data: "It's" becomes
            // "'It''s'" and then "Its"; an EmployeeId of 0 appears as "Null".
            sList = sList.Replace("'", "");
            sList = sList.Replace("{tab}", "\t"); //convert back to tab

            return sList;
        }
    
        public void UiToObj(string asName, string asValue, bool bMassUpdateMode = false)
        {

        }
        
        public void Initialize()
        {

        }
        
        /// <summary>
        /// Reports the shared flag, so it is true for every instance while any BeginTrans is open.
        /// </summary>
        public bool bInTransaction
        {
            get
            {
                return BOGlobals.gbInTransaction;
            }
        }
        
        public bool bTransactionError
        {
            get
            {
                return BOGlobals.gbTransactionError;
            }
        }

        #endregion Interface mode helper functions
    }
}
