/*
 * Wraps the Employee table as a cursor-style business object. A load fills a DataSet, a row
 * pointer walks its rows, and ItemSet copies the current row into a working record that the
 * properties read and write. Writes go the other way: sDbFormat turns each working field into an
 * SQL literal, InsertValues joins them in column order, and the commit and delete methods build
 * exec statements for the employee stored procedures. Connection, transaction and login details
 * live in BOGlobals and are shared by every instance. Each database method opens a connection when
 * none exists and closes it afterwards unless a transaction is open. Edit and Undo keep a saved
 * record, and mass-edit mode tracks which properties were set so one command can update many rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace ElreTra
{
	/// <summary>
	/// Employee business object
	/// </summary>
	public class cEmployee
	{
		#region Members

		/// <summary>
		/// Working record
		/// </summary>
		cEmployeeStruct mtProps;

		/// <summary>
		/// Save record
		/// </summary>
		cEmployeeStruct mtSave;

		/// <summary>
		/// Current row pointer
		/// </summary>
		int iRowPointer;

		/// <summary>
		/// Number of rows loaded
		/// </summary>
		int iRowCount;

		/// <summary>
		/// Audit level 1=Base,2=Foreign
		/// </summary>
		int miAuditLevel;

		/// <summary>
		/// Validation code for error code
		/// </summary>
		enumEmployee_ERRORCODES mlValidationCode;

		/// <summary>
		/// Validation error text matching error code
		/// </summary>
		string msValidationErrorText;
		/// <summary>
		/// Pipe-delimited names of the properties set during mass edit, such as
		/// "|FirstName|Phone|". It starts as "|" so every name can be matched as "|Name|" with no
		/// partial hits.
		/// </summary>
		string msMassUpdateList;
		/// <summary>
		/// True between MassEditStart and MassEditEnd; only then do property setters add names to
		/// the mass update list.
		/// </summary>
		bool mbMassEditMode;
		/// <summary>
		/// User id passed as the last argument of the commit and delete commands. It is taken from
		/// the global default at construction and changed by SetUserID.
		/// </summary>
		int mlUID;

		/// <summary>
		/// Set by Edit and MassEditStart and cleared by loads and MassEditEnd; Undo restores the
		/// saved record only while this is true.
		/// </summary>
		bool mbEdit;
		#endregion

		#region Dataset
		/// <summary>
		/// Holds the rows of the last load in a table named Employee. Each load replaces it, and
		/// ItemSet reads from it by row pointer.
		/// </summary>
		DataSet ds;
		#endregion

		#region Methods
		/// <summary>
		/// Blank record method
		/// </summary>
		public void Blank()
		{
			// Clears only the working record; the row pointer and the loaded rows stay as they
			// are.
			BlankBase();
			return;
		}
		/// <summary>
		/// Load method
		/// </summary>
		public void Load(
			string sCriteria, 
			int lTop = 0)
		{
			// An empty criteria loads every row, and an lTop of 0 means no row limit.
			LoadBase(sCriteria, lTop);
			return;
		}

		public void Commit()
		{
			// If the procedure returns a row, its first column replaces EmployeeId, which is how a
			// new record gets its key.
			CommitBase();
			return;
		}
		public void Delete(
			bool bHardDelete = true)
		{
			// Does nothing when no row is current; bHardDelete reaches the procedure as 1 or 0.
			DeleteBase(bHardDelete);
		}
		public void CriteriaDelete(
			string sCriteria, 
			bool bHardDelete = true)
		{
			// Passes the criteria to the delete procedure as a quoted string rather than running
			// it as a query here.
			CriteriaDeleteBase(sCriteria, bHardDelete);
		}
		/// <summary>
		/// Current record validator
		/// </summary>

		/// <returns>
		/// TRUE or FALSE
		/// </returns>
		public bool bValid(string sNewLine = "\r\n")
		{
			return true;
		}

		/// <summary>
		/// Load Deletes
		/// </summary>
		public void LoadDeletes(DateTime dFrom, DateTime dTo)
		{
			// Replaces any loaded rows with the history table's delete entries from the given time
			// window.
			LoadDeletesBase(dFrom, dTo);
		}

		/// <summary>
		/// Load Inserts/Updates
		/// </summary>
		public void LoadInsertsUpdates(DateTime dFrom, DateTime dTo)
		{
			// Loads the current Employee rows that have insert or update history in the window.
			LoadInsertsUpdatesBase(dFrom, dTo);
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public cEmployee()
		{
			// -1 marks "no current row" until a load finds data.
			iRowPointer = -1;
			iRowCount = 0;
			// Starts at level 2; the value goes into the stored procedure calls unchanged.
			miAuditLevel = 2;
			mlValidationCode = enumEmployee_ERRORCODES.EMPLOYEE_OKAY;
			msValidationErrorText = "";
			msMassUpdateList = "";
			mbMassEditMode = false;
			// Each instance takes the global user id once, here. A later SetUserID with bGlobal
			// true therefore affects only objects created after that call.
			mlUID = BOGlobals.glUID;
		}

		#endregion

		/// <summary>
		/// Resets the shared connection state and stores the server and credentials in BOGlobals,
		/// which every instance uses to build its connection string. It opens nothing itself and
		/// leaves mlUID untouched.
		/// </summary>
		public void Login(string sServer, string sDatabase, string sUser, string sPassword)
		{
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

		/// <summary>
		/// Load by criteria
		/// </summary>
		private void LoadBase(
			string sCriteria, 
			int lTop = 0)
		{
			// Reuses the shared connection when one exists, as it does inside a transaction;
			// otherwise it opens one that is closed again at the end.
			if (BOGlobals.conn == null)
			{
				BOGlobals.conn = new SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
				BOGlobals.conn.Open();
			}

			SqlDataAdapter d;
			SqlCommand c;
			// The eight branches differ only in TOP, WHERE and whether the command joins the open
			// transaction. A command on a connection with a pending transaction must be given that
			// transaction, or ADO.NET refuses to run it.
			if (!BOGlobals.gbInTransaction)
			{
				if (sCriteria == "")
				{
					// An lTop of 0 means no limit. For example, lTop 5 with criteria "CompanyId =
					// 3" gives SELECT TOP 5 <fields> FROM Employee WHERE CompanyId = 3.
					if (lTop == 0)
					{
						c = new SqlCommand("SELECT " + LoadFields() + " FROM Employee", BOGlobals.conn);
						d = new SqlDataAdapter(c);
					}
					else
					{
						c = new SqlCommand("SELECT TOP " + lTop.ToString() + " " + LoadFields() + " FROM Employee", BOGlobals.conn);
						d = new SqlDataAdapter(c);
					}
				}
				else
				{
					// sCriteria is inserted after WHERE as raw SQL, so callers pass a complete
					// condition with their own quoting.
					if (lTop == 0)
					{
						c = new SqlCommand(
							"SELECT " + LoadFields() + " " + 
							"FROM Employee " + 
							"WHERE " + sCriteria, 
							BOGlobals.conn);
						d = new SqlDataAdapter(c);
					}
					else
					{
						c = new SqlCommand(
							"SELECT TOP " + lTop.ToString() + " " + LoadFields() + " " +
							"FROM Employee " +
							"WHERE " + sCriteria,
							BOGlobals.conn);
					d = new SqlDataAdapter(c);
					}
				}
			}
			else
			{
				// The same four queries, but bound to BOGlobals.trans so they run on the
				// transaction's connection and see its pending changes.
				if (sCriteria == "")
				{
					if (lTop == 0)
					{
						c = new SqlCommand(
							"SELECT " + LoadFields() + " " + 
							"FROM Employee", 
							BOGlobals.conn, 
							BOGlobals.trans);
						d = new SqlDataAdapter(c);
					}
					else
					{
						c = new SqlCommand(
							"SELECT TOP " + lTop.ToString() + " " + LoadFields() + " " + 
							"FROM Employee", 
							BOGlobals.conn, 
							BOGlobals.trans);
						d = new SqlDataAdapter(c);
					}
				}
				else
				{
					if (lTop == 0)
					{
						c = new SqlCommand(
							"SELECT " + LoadFields() + " " + 
							"FROM Employee " + 
							"WHERE " + sCriteria, 
							BOGlobals.conn, 
							BOGlobals.trans);
						d = new SqlDataAdapter(c);
					}
					else
					{
						c = new SqlCommand(
							"SELECT TOP " + lTop.ToString() + " " + LoadFields() + " " +
							"FROM Employee " +
							"WHERE " + sCriteria,
							BOGlobals.conn,
							BOGlobals.trans);
					d = new SqlDataAdapter(c);
					}
				}
			}

			// A fresh DataSet each time, so rows from an earlier load never mix in.
			ds = new DataSet();

			d.Fill(ds, "Employee");
			// The row count and the pointer are the cursor's only state, and all the navigation
			// methods compare against them.
			iRowCount = ds.Tables["Employee"].Rows.Count;

			// ItemSet runs on both paths: with rows it copies row 0, and with none it blanks the
			// working record.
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
			// Clears any Edit state, so Undo cannot bring back a record from before this load.
			mbEdit = false;
			mlValidationCode = enumEmployee_ERRORCODES.EMPLOYEE_OKAY;
			// Inside a transaction the connection stays open for later commands. Otherwise it is
			// closed and dropped, so the next call opens its own.
			if (!BOGlobals.gbInTransaction)
			{
				BOGlobals.conn.Close();
				BOGlobals.conn = null;
			}
			return;
		}

		/// <summary>
		/// Transfer the current dataset row to the BO properties
		/// </summary>
		public void ItemSet()
		{
			// Out-of-range pointers blank the record instead of reading. This covers -1 and also
			// the past-the-end value that MoveNext reaches.
			if (iRowPointer == -1 || iRowPointer > iRowCount - 1)
			{
				Blank();
				return;
			}

			// A database null gives an empty string from ToString, so nullable id columns become
			// 0. A non-null value is unboxed and must be an int in the DataSet, or the cast
			// throws.
			mtProps.EmployeeId = ds.Tables["Employee"].Rows[iRowPointer]["EmployeeId"].ToString()==""?0:(Int32)ds.Tables["Employee"].Rows[iRowPointer]["EmployeeId"];
			mtProps.CompanyId = ds.Tables["Employee"].Rows[iRowPointer]["CompanyId"].ToString()==""?0:(Int32)ds.Tables["Employee"].Rows[iRowPointer]["CompanyId"];
			mtProps.BranchId = ds.Tables["Employee"].Rows[iRowPointer]["BranchId"].ToString()==""?0:(Int32)ds.Tables["Employee"].Rows[iRowPointer]["BranchId"];
			// Text and flag columns are copied as strings, and nulls become empty strings.
			// sDbFormat later turns empty text back into Null for some columns but not for others.
			mtProps.EmployeeCode = ds.Tables["Employee"].Rows[iRowPointer]["EmployeeCode"].ToString();
			mtProps.FirstName = ds.Tables["Employee"].Rows[iRowPointer]["FirstName"].ToString();
			mtProps.LastName = ds.Tables["Employee"].Rows[iRowPointer]["LastName"].ToString();
			mtProps.EmailAddress = ds.Tables["Employee"].Rows[iRowPointer]["EmailAddress"].ToString();
			mtProps.UserName = ds.Tables["Employee"].Rows[iRowPointer]["UserName"].ToString();
			mtProps.Password = ds.Tables["Employee"].Rows[iRowPointer]["Password"].ToString();
			mtProps.AllowLogin = ds.Tables["Employee"].Rows[iRowPointer]["AllowLogin"].ToString();
			mtProps.Administrator = ds.Tables["Employee"].Rows[iRowPointer]["Administrator"].ToString();
			mtProps.JobTitle = ds.Tables["Employee"].Rows[iRowPointer]["JobTitle"].ToString();
			mtProps.Department = ds.Tables["Employee"].Rows[iRowPointer]["Department"].ToString();
			mtProps.SubContractor = ds.Tables["Employee"].Rows[iRowPointer]["SubContractor"].ToString();
			mtProps.Phone = ds.Tables["Employee"].Rows[iRowPointer]["Phone"].ToString();
			mtProps.ViewOnly = ds.Tables["Employee"].Rows[iRowPointer]["ViewOnly"].ToString();
			mtProps.DefaultFileTypeId = ds.Tables["Employee"].Rows[iRowPointer]["DefaultFileTypeId"].ToString()==""?0:(Int32)ds.Tables["Employee"].Rows[iRowPointer]["DefaultFileTypeId"];
			// HourlyCost follows the same null rule but is unboxed as decimal.
			mtProps.HourlyCost = ds.Tables["Employee"].Rows[iRowPointer]["HourlyCost"].ToString()==""?0 : (decimal)ds.Tables["Employee"].Rows[iRowPointer]["HourlyCost"];
			mtProps.AuthUsername = ds.Tables["Employee"].Rows[iRowPointer]["AuthUsername"].ToString();
			mtProps.AuthPassword = ds.Tables["Employee"].Rows[iRowPointer]["AuthPassword"].ToString();
			mtProps.DeletedFlag = ds.Tables["Employee"].Rows[iRowPointer]["DeletedFlag"].ToString();
			mtProps.FldWorkOrderPrefix = ds.Tables["Employee"].Rows[iRowPointer]["FldWorkOrderPrefix"].ToString();
			mtProps.MobileUser = ds.Tables["Employee"].Rows[iRowPointer]["MobileUser"].ToString();
			mtProps.EmployeeRoleId = ds.Tables["Employee"].Rows[iRowPointer]["EmployeeRoleId"].ToString()==""?0:(Int32)ds.Tables["Employee"].Rows[iRowPointer]["EmployeeRoleId"];
			mtProps.ReportsToId = ds.Tables["Employee"].Rows[iRowPointer]["ReportsToId"].ToString()==""?0:(Int32)ds.Tables["Employee"].Rows[iRowPointer]["ReportsToId"];
			mtProps.EmployeeStatus = ds.Tables["Employee"].Rows[iRowPointer]["EmployeeStatus"].ToString();
			mtProps.CallCentreId = ds.Tables["Employee"].Rows[iRowPointer]["CallCentreId"].ToString()==""?0:(Int32)ds.Tables["Employee"].Rows[iRowPointer]["CallCentreId"];
			mtProps.DispatchCentreId = ds.Tables["Employee"].Rows[iRowPointer]["DispatchCentreId"].ToString()==""?0:(Int32)ds.Tables["Employee"].Rows[iRowPointer]["DispatchCentreId"];
			mtProps.SchedTimeStart = ds.Tables["Employee"].Rows[iRowPointer]["SchedTimeStart"].ToString();
			mtProps.SchedTimeEnd = ds.Tables["Employee"].Rows[iRowPointer]["SchedTimeEnd"].ToString();
		}

		/// <summary>
		/// Default new/no-data for the BO properties
		/// </summary>
		private void BlankBase()
		{
			// These match what ItemSet produces for an all-null row, so a blank record and a
			// loaded row of nulls hold the same values.
			mtProps.EmployeeId = 0; 
			mtProps.CompanyId = 0; 
			mtProps.BranchId = 0; 
			mtProps.EmployeeCode = ""; 
			mtProps.FirstName = ""; 
			mtProps.LastName = ""; 
			mtProps.EmailAddress = ""; 
			mtProps.UserName = ""; 
			mtProps.Password = ""; 
			mtProps.AllowLogin = ""; 
			mtProps.Administrator = ""; 
			mtProps.JobTitle = ""; 
			mtProps.Department = ""; 
			mtProps.SubContractor = ""; 
			mtProps.Phone = ""; 
			mtProps.ViewOnly = ""; 
			mtProps.DefaultFileTypeId = 0; 
			mtProps.HourlyCost = 0; 
			mtProps.AuthUsername = ""; 
			mtProps.AuthPassword = ""; 
			mtProps.DeletedFlag = ""; 
			mtProps.FldWorkOrderPrefix = ""; 
			mtProps.MobileUser = ""; 
			mtProps.EmployeeRoleId = 0; 
			mtProps.ReportsToId = 0; 
			mtProps.EmployeeStatus = ""; 
			mtProps.CallCentreId = 0; 
			mtProps.DispatchCentreId = 0; 
			mtProps.SchedTimeStart = ""; 
			mtProps.SchedTimeEnd = ""; 
			return;
		}

		#region Public properties
		/// <summary>
		///* At End of File
		/// </summary>

		/// <returns>
		/// TRUE or FALSE
		/// </returns>
		public bool EOF()
		{
			// True both before the first row (-1) and after the last. With 3 rows, pointers 0 to 2
			// are valid and 3 is EOF.
			if (iRowPointer == -1 || iRowPointer > iRowCount - 1)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Move Next
		/// </summary>
		public void MoveNext()
		{
			// Stops advancing once at EOF; from the last row of 3 (pointer 2) it moves to 3, which
			// is EOF. It moves only the pointer, so call ItemSet to see the new row's values.
			if (!(iRowPointer == -1 || iRowPointer > iRowCount - 1))
				iRowPointer++;
		}
             
		/// <summary>
		/// Get/Set for the EmployeeId column
		/// </summary>

		public Int32 EmployeeId
		{
			get { return mtProps.EmployeeId; }
			// Every setter writes the working record and reports its column name. The report
			// counts only in mass-edit mode, so ordinary edits are not tracked.
			set {mtProps.EmployeeId = value; MassEditRecord("EmployeeId");}
		}

		/// <summary>
		/// Get/Set for the CompanyId column
		/// </summary>

		public Int32 CompanyId
		{
			get { return mtProps.CompanyId; }
			set {mtProps.CompanyId = value; MassEditRecord("CompanyId");}
		}

		/// <summary>
		/// Get/Set for the BranchId column
		/// </summary>

		public Int32 BranchId
		{
			get { return mtProps.BranchId; }
			set {mtProps.BranchId = value; MassEditRecord("BranchId");}
		}

		/// <summary>
		/// Get/Set for the EmployeeCode column
		/// </summary>

		public string EmployeeCode
		{
			get { return mtProps.EmployeeCode; }
			set {mtProps.EmployeeCode = value; MassEditRecord("EmployeeCode");}
		}

		/// <summary>
		/// Get/Set for the FirstName column
		/// </summary>

		public string FirstName
		{
			get { return mtProps.FirstName; }
			set {mtProps.FirstName = value; MassEditRecord("FirstName");}
		}

		/// <summary>
		/// Get/Set for the LastName column
		/// </summary>

		public string LastName
		{
			get { return mtProps.LastName; }
			set {mtProps.LastName = value; MassEditRecord("LastName");}
		}

		/// <summary>
		/// Get/Set for the EmailAddress column
		/// </summary>

		public string EmailAddress
		{
			get { return mtProps.EmailAddress; }
			set {mtProps.EmailAddress = value; MassEditRecord("EmailAddress");}
		}

		/// <summary>
		/// Get/Set for the UserName column
		/// </summary>

		public string UserName
		{
			get { return mtProps.UserName; }
			set {mtProps.UserName = value; MassEditRecord("UserName");}
		}

		/// <summary>
		/// Get/Set for the Password column
		/// </summary>

		public string Password
		{
			get { return mtProps.Password; }
			set {mtProps.Password = value; MassEditRecord("Password");}
		}

		/// <summary>
		/// Get/Set for the AllowLogin column
		/// </summary>

		public string AllowLogin
		{
			get { return mtProps.AllowLogin; }
			set {mtProps.AllowLogin = value; MassEditRecord("AllowLogin");}
		}

		/// <summary>
		/// Get/Set for the Administrator column
		/// </summary>

		public string Administrator
		{
			get { return mtProps.Administrator; }
			set {mtProps.Administrator = value; MassEditRecord("Administrator");}
		}

		/// <summary>
		/// Get/Set for the JobTitle column
		/// </summary>

		public string JobTitle
		{
			get { return mtProps.JobTitle; }
			set {mtProps.JobTitle = value; MassEditRecord("JobTitle");}
		}

		/// <summary>
		/// Get/Set for the Department column
		/// </summary>

		public string Department
		{
			get { return mtProps.Department; }
			set {mtProps.Department = value; MassEditRecord("Department");}
		}

		/// <summary>
		/// Get/Set for the SubContractor column
		/// </summary>

		public string SubContractor
		{
			get { return mtProps.SubContractor; }
			set {mtProps.SubContractor = value; MassEditRecord("SubContractor");}
		}

		/// <summary>
		/// Get/Set for the Phone column
		/// </summary>

		public string Phone
		{
			get { return mtProps.Phone; }
			set {mtProps.Phone = value; MassEditRecord("Phone");}
		}

		/// <summary>
		/// Get/Set for the ViewOnly column
		/// </summary>

		public string ViewOnly
		{
			get { return mtProps.ViewOnly; }
			set {mtProps.ViewOnly = value; MassEditRecord("ViewOnly");}
		}

		/// <summary>
		/// Get/Set for the DefaultFileTypeId column
		/// </summary>

		public Int32 DefaultFileTypeId
		{
			get { return mtProps.DefaultFileTypeId; }
			set {mtProps.DefaultFileTypeId = value; MassEditRecord("DefaultFileTypeId");}
		}

		/// <summary>
		/// Get/Set for the HourlyCost column
		/// </summary>

		public decimal HourlyCost
		{
			get { return mtProps.HourlyCost; }
			set {mtProps.HourlyCost = value; MassEditRecord("HourlyCost");}
		}

		/// <summary>
		/// Get/Set for the AuthUsername column
		/// </summary>

		public string AuthUsername
		{
			get { return mtProps.AuthUsername; }
			set {mtProps.AuthUsername = value; MassEditRecord("AuthUsername");}
		}

		/// <summary>
		/// Get/Set for the AuthPassword column
		/// </summary>

		public string AuthPassword
		{
			get { return mtProps.AuthPassword; }
			set {mtProps.AuthPassword = value; MassEditRecord("AuthPassword");}
		}

		/// <summary>
		/// Get/Set for the DeletedFlag column
		/// </summary>

		public string DeletedFlag
		{
			get { return mtProps.DeletedFlag; }
			set {mtProps.DeletedFlag = value; MassEditRecord("DeletedFlag");}
		}

		/// <summary>
		/// Get/Set for the FldWorkOrderPrefix column
		/// </summary>

		public string FldWorkOrderPrefix
		{
			get { return mtProps.FldWorkOrderPrefix; }
			set {mtProps.FldWorkOrderPrefix = value; MassEditRecord("FldWorkOrderPrefix");}
		}

		/// <summary>
		/// Get/Set for the MobileUser column
		/// </summary>

		public string MobileUser
		{
			get { return mtProps.MobileUser; }
			set {mtProps.MobileUser = value; MassEditRecord("MobileUser");}
		}

		/// <summary>
		/// Get/Set for the EmployeeRoleId column
		/// </summary>

		public Int32 EmployeeRoleId
		{
			get { return mtProps.EmployeeRoleId; }
			set {mtProps.EmployeeRoleId = value; MassEditRecord("EmployeeRoleId");}
		}

		/// <summary>
		/// Get/Set for the ReportsToId column
		/// </summary>

		public Int32 ReportsToId
		{
			get { return mtProps.ReportsToId; }
			set {mtProps.ReportsToId = value; MassEditRecord("ReportsToId");}
		}

		/// <summary>
		/// Get/Set for the EmployeeStatus column
		/// </summary>

		public string EmployeeStatus
		{
			get { return mtProps.EmployeeStatus; }
			set {mtProps.EmployeeStatus = value; MassEditRecord("EmployeeStatus");}
		}

		/// <summary>
		/// Get/Set for the CallCentreId column
		/// </summary>

		public Int32 CallCentreId
		{
			get { return mtProps.CallCentreId; }
			set {mtProps.CallCentreId = value; MassEditRecord("CallCentreId");}
		}

		/// <summary>
		/// Get/Set for the DispatchCentreId column
		/// </summary>

		public Int32 DispatchCentreId
		{
			get { return mtProps.DispatchCentreId; }
			set {mtProps.DispatchCentreId = value; MassEditRecord("DispatchCentreId");}
		}

		/// <summary>
		/// Get/Set for the SchedTimeStart column
		/// </summary>

		public string SchedTimeStart
		{
			get { return mtProps.SchedTimeStart; }
			set {mtProps.SchedTimeStart = value; MassEditRecord("SchedTimeStart");}
		}

		/// <summary>
		/// Get/Set for the SchedTimeEnd column
		/// </summary>

		public string SchedTimeEnd
		{
			get { return mtProps.SchedTimeEnd; }
			set {mtProps.SchedTimeEnd = value; MassEditRecord("SchedTimeEnd");}
		}

		/// <summary>
		/// Show table name
		/// </summary>
		public string TableName
		{
			get { return "Employee"; }
		}
		#endregion

		#region Public methods

		/// <summary>
		/// * Move to First
		/// </summary>
		public void MoveFirst()
		{
			// Like the other move methods, this only repositions. The working record keeps its old
			// values until ItemSet is called.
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
		/// * Move to last
		/// </summary>
		public void MoveLast()
		{
			if (iRowCount != 0)
			{
				// With 4 rows the last pointer is 3.
				iRowPointer = iRowCount - 1;
			}
			else
			{
				iRowPointer = -1;
			}
		}
		/// <summary>
		/// * Move to previous
		/// </summary>
		public void MovePrevious()
		{
			// From the first row or before it, the pointer goes to -1, which reads as EOF.
			if (iRowPointer <= 0)
			{
				iRowPointer = -1;
			}
			else
			{
				// From the past-the-end slot (equal to iRowCount) this steps back onto the last
				// row; larger values are left alone.
				if (!(iRowPointer > iRowCount))
				{
					iRowPointer--;
				}
			}
		}

		/// <summary>
		/// * Move to lSlot
		/// </summary>
		public void MoveToSlot(int lSlot)
		{
			// Accepts -1 through iRowCount, so callers can also set the before-first and past-end
			// positions. Any other value is ignored without notice.
			if (lSlot >= -1 && !(lSlot > iRowCount))
				iRowPointer = lSlot;
		}

		/// <summary>
		/// * Get current slot
		/// </summary>

		public int GetCurrentListItem()
		{
			return iRowPointer;
		}

		/// <summary>
		/// * Set current slot
		/// </summary>

		public void SetCurrentListItem(int lNew)
		{
			MoveToSlot(lNew);
		}

		public void GetListItem(int lId, string sItem)
		{
		}

		/// <summary>
		/// Set audit level
		/// </summary>
		public void SetAuditLevel(int lSet)
		{
			// Not range-checked; the value is written into each commit and delete command as
			// given.
			miAuditLevel = lSet;
			return;
		}
		/// <summary>
		/// Get audit level
		/// </summary>
		public int iAuditLevel()
		{
			return miAuditLevel;
		}

		/// <summary>
		/// Save in-case of a later "Undo"
		/// </summary>
		public void Edit()
		{
			// The record kept in mtSave is what Undo restores and what bDirty compares against.
			mtSave = mtProps;
			mbEdit = true;
			return;
		}

		/// <summary>
		/// Undo changes after a "Save"
		/// </summary>
		public void Undo()
		{
			// Without a prior Edit or MassEditStart, or after a load, nothing is restored.
			if (mbEdit)
				mtProps = mtSave;
			return;
		}

		/// <summary>
		/// Indicates if the current record is different from saved record or new
		/// </summary>
		public bool bDirty()
		{
			// Compares the working record with the one last stored by Edit or MassEditStart, using
			// the record type's Equals.
			return !mtProps.Equals(mtSave);
		}

		/// <summary>
		/// Indicates if the current record is new and can be saved with commit method or not
		/// </summary>

		public bool bNew()
		{
			// Zero or negative keys count as new. CommitBase sends the key as it is, and a
			// returned key replaces it.
			return (mtProps.EmployeeId <= 0);
		}



		/// <summary>
		/// Get validation error text
		/// </summary>
		public string ValidationErrorText
		{
			get { return msValidationErrorText; }
		}

		/// <summary>
		/// Get validation error code
		/// </summary>
		public enumEmployee_ERRORCODES ErrorCode
		{
			get { return mlValidationCode; }
		}
		#endregion

		/// <summary>
		/// Format internal value to a valid DB string
		/// </summary>
		/// <param name="asName">The name of the value to be formatted</param>
		/// <returns>The string ready to go in an SQL query</returns>
		private string sDbFormat(string asName)
		{
			// Each value becomes an SQL literal: numbers as digits, and text trimmed and wrapped
			// in quotes with embedded quotes doubled, so it's becomes 'it''s'.
			switch (asName)
			{
				case "EmployeeId": return mtProps.EmployeeId.ToString();
				case "CompanyId": return mtProps.CompanyId.ToString();
				// Optional id columns treat 0 as absent and send Null. EmployeeId and CompanyId
				// always send their number, even 0.
				case "BranchId": return mtProps.BranchId != 0 ? mtProps.BranchId.ToString() : "Null";
				// Empty or whitespace-only text becomes Null for this column and for the other
				// columns written the same way.
				case "EmployeeCode": return mtProps.EmployeeCode.Trim() != "" ? "'" + mtProps.EmployeeCode.Trim().Replace("'", "''") + "'" : "Null";
				case "FirstName": return mtProps.FirstName.Trim() != "" ? "'" + mtProps.FirstName.Trim().Replace("'", "''") + "'" : "Null";
				case "LastName": return mtProps.LastName.Trim() != "" ? "'" + mtProps.LastName.Trim().Replace("'", "''") + "'" : "Null";
				case "EmailAddress": return mtProps.EmailAddress.Trim() != "" ? "'" + mtProps.EmailAddress.Trim().Replace("'", "''") + "'" : "Null";
				case "UserName": return mtProps.UserName.Trim() != "" ? "'" + mtProps.UserName.Trim().Replace("'", "''") + "'" : "Null";
				case "Password": return mtProps.Password.Trim() != "" ? "'" + mtProps.Password.Trim().Replace("'", "''") + "'" : "Null";
				// Flag-like columns are always quoted, so an empty value is sent as '' rather than
				// Null.
				case "AllowLogin": return "'" + mtProps.AllowLogin.Trim().Replace("'", "''") + "'";
				case "Administrator": return "'" + mtProps.Administrator.Trim().Replace("'", "''") + "'";
				case "JobTitle": return mtProps.JobTitle.Trim() != "" ? "'" + mtProps.JobTitle.Trim().Replace("'", "''") + "'" : "Null";
				case "Department": return mtProps.Department.Trim() != "" ? "'" + mtProps.Department.Trim().Replace("'", "''") + "'" : "Null";
				case "SubContractor": return "'" + mtProps.SubContractor.Trim().Replace("'", "''") + "'";
				case "Phone": return mtProps.Phone.Trim() != "" ? "'" + mtProps.Phone.Trim().Replace("'", "''") + "'" : "Null";
				case "ViewOnly": return "'" + mtProps.ViewOnly.Trim().Replace("'", "''") + "'";
				case "DefaultFileTypeId": return mtProps.DefaultFileTypeId != 0 ? mtProps.DefaultFileTypeId.ToString() : "Null";
				// Invariant culture keeps the decimal point a period, so 12.5 is written 12.5 even
				// where the local separator is a comma.
				case "HourlyCost": return mtProps.HourlyCost.ToString(CultureInfo.InvariantCulture);
				case "AuthUsername": return mtProps.AuthUsername.Trim() != "" ? "'" + mtProps.AuthUsername.Trim().Replace("'", "''") + "'" : "Null";
				case "AuthPassword": return mtProps.AuthPassword.Trim() != "" ? "'" + mtProps.AuthPassword.Trim().Replace("'", "''") + "'" : "Null";
				case "DeletedFlag": return "'" + mtProps.DeletedFlag.Trim().Replace("'", "''") + "'";
				case "FldWorkOrderPrefix": return mtProps.FldWorkOrderPrefix.Trim() != "" ? "'" + mtProps.FldWorkOrderPrefix.Trim().Replace("'", "''") + "'" : "Null";
				case "MobileUser": return "'" + mtProps.MobileUser.Trim().Replace("'", "''") + "'";
				case "EmployeeRoleId": return mtProps.EmployeeRoleId != 0 ? mtProps.EmployeeRoleId.ToString() : "Null";
				case "ReportsToId": return mtProps.ReportsToId != 0 ? mtProps.ReportsToId.ToString() : "Null";
				case "EmployeeStatus": return "'" + mtProps.EmployeeStatus.Trim().Replace("'", "''") + "'";
				case "CallCentreId": return mtProps.CallCentreId != 0 ? mtProps.CallCentreId.ToString() : "Null";
				case "DispatchCentreId": return mtProps.DispatchCentreId != 0 ? mtProps.DispatchCentreId.ToString() : "Null";
				case "SchedTimeStart": return "'" + mtProps.SchedTimeStart.Trim().Replace("'", "''") + "'";
				case "SchedTimeEnd": return "'" + mtProps.SchedTimeEnd.Trim().Replace("'", "''") + "'";
			}

			// An unknown name yields an empty string, which would leave a blank argument in the
			// built command.
			return "";
		}

		/// <summary>
		/// Get a formatted and comma separated string
		/// </summary>
		/// <returns>The formatted string</returns>
		private string InsertValues()
		{
			// Values are sent by position, so this order must match InsertFields and the argument
			// order the procedures take. EmployeeId is left out because each command passes it
			// separately first.
			string vString = "";
			vString += sDbFormat("CompanyId") + ", ";
			vString += sDbFormat("BranchId") + ", ";
			vString += sDbFormat("EmployeeCode") + ", ";
			vString += sDbFormat("FirstName") + ", ";
			vString += sDbFormat("LastName") + ", ";
			vString += sDbFormat("EmailAddress") + ", ";
			vString += sDbFormat("UserName") + ", ";
			vString += sDbFormat("Password") + ", ";
			vString += sDbFormat("AllowLogin") + ", ";
			vString += sDbFormat("Administrator") + ", ";
			vString += sDbFormat("JobTitle") + ", ";
			vString += sDbFormat("Department") + ", ";
			vString += sDbFormat("SubContractor") + ", ";
			vString += sDbFormat("Phone") + ", ";
			vString += sDbFormat("ViewOnly") + ", ";
			vString += sDbFormat("DefaultFileTypeId") + ", ";
			vString += sDbFormat("HourlyCost") + ", ";
			vString += sDbFormat("AuthUsername") + ", ";
			vString += sDbFormat("AuthPassword") + ", ";
			vString += sDbFormat("DeletedFlag") + ", ";
			vString += sDbFormat("FldWorkOrderPrefix") + ", ";
			vString += sDbFormat("MobileUser") + ", ";
			vString += sDbFormat("EmployeeRoleId") + ", ";
			vString += sDbFormat("ReportsToId") + ", ";
			vString += sDbFormat("EmployeeStatus") + ", ";
			vString += sDbFormat("CallCentreId") + ", ";
			vString += sDbFormat("DispatchCentreId") + ", ";
			vString += sDbFormat("SchedTimeStart") + ", ";
			vString += sDbFormat("SchedTimeEnd");
			return vString;
		}

		/// <summary>
		/// Get a comma separated string containing database column names
		/// </summary>
		/// <returns>The string with field names</returns>
		private string InsertFields()
		{
			// Lists the same 29 columns as InsertValues, in the same order, without the key
			// column.
			string vString = "";
			vString += "CompanyId, ";
			vString += "BranchId, ";
			vString += "EmployeeCode, ";
			vString += "FirstName, ";
			vString += "LastName, ";
			vString += "EmailAddress, ";
			vString += "UserName, ";
			vString += "Password, ";
			vString += "AllowLogin, ";
			vString += "Administrator, ";
			vString += "JobTitle, ";
			vString += "Department, ";
			vString += "SubContractor, ";
			vString += "Phone, ";
			vString += "ViewOnly, ";
			vString += "DefaultFileTypeId, ";
			vString += "HourlyCost, ";
			vString += "AuthUsername, ";
			vString += "AuthPassword, ";
			vString += "DeletedFlag, ";
			vString += "FldWorkOrderPrefix, ";
			vString += "MobileUser, ";
			vString += "EmployeeRoleId, ";
			vString += "ReportsToId, ";
			vString += "EmployeeStatus, ";
			vString += "CallCentreId, ";
			vString += "DispatchCentreId, ";
			vString += "SchedTimeStart, ";
			vString += "SchedTimeEnd";
			return vString;
		}

		/// <summary>
		/// Get a comma separated string containing database column names, inlcuding the PK column
		/// </summary>
		/// <returns>The string with field names</returns>
		private string LoadFields()
		{
			// This is the select list for every load. ItemSet reads each column by name, so a
			// column dropped here makes ItemSet throw.
			string vString = "";
			vString += "EmployeeId, ";
			vString += "CompanyId, ";
			vString += "BranchId, ";
			vString += "EmployeeCode, ";
			vString += "FirstName, ";
			vString += "LastName, ";
			vString += "EmailAddress, ";
			vString += "UserName, ";
			vString += "Password, ";
			vString += "AllowLogin, ";
			vString += "Administrator, ";
			vString += "JobTitle, ";
			vString += "Department, ";
			vString += "SubContractor, ";
			vString += "Phone, ";
			vString += "ViewOnly, ";
			vString += "DefaultFileTypeId, ";
			vString += "HourlyCost, ";
			vString += "AuthUsername, ";
			vString += "AuthPassword, ";
			vString += "DeletedFlag, ";
			vString += "FldWorkOrderPrefix, ";
			vString += "MobileUser, ";
			vString += "EmployeeRoleId, ";
			vString += "ReportsToId, ";
			vString += "EmployeeStatus, ";
			vString += "CallCentreId, ";
			vString += "DispatchCentreId, ";
			vString += "SchedTimeStart, ";
			vString += "SchedTimeEnd";
			return vString;
		}

		/// <summary>
		/// Save an Insert or Update
		/// </summary>
		private void CommitBase()
		{
			if (BOGlobals.conn == null)
			{
				BOGlobals.conn = new SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
				BOGlobals.conn.Open();

			}
			// The arguments are the key, the 29 values, the audit level, an empty string in the
			// slot where MassEditCommit passes criteria, and the user id. For a new record the key
			// is 0.
			string vString = string.Format("exec zsp_EmployeeCommit {0}, {1}, {2}, '', {3}", 
				mtProps.EmployeeId.ToString(),
				InsertValues(),
				miAuditLevel,
				mlUID.ToString());

			SqlCommand cmd;
			if (!BOGlobals.gbInTransaction)
				cmd = new SqlCommand(vString, BOGlobals.conn);
			else
				cmd = new SqlCommand(vString, BOGlobals.conn, BOGlobals.trans);
			// The procedure's first result row, if there is one, supplies the key in its first
			// column; with no row the key stays as it was.
			using (SqlDataReader rdr = cmd.ExecuteReader())
			{
				if (rdr.Read())
					mtProps.EmployeeId = rdr.GetInt32(0);
			}
			if (!BOGlobals.gbInTransaction)
			{
				BOGlobals.conn.Close();
				BOGlobals.conn = null;
			}
			return;
		}

		/// <summary>
		/// Delete the current record
		/// </summary>
		private void DeleteBase(bool bHardDelete = true)
		{
			// -1 means no current row, so there is nothing to delete; the check uses the pointer,
			// not EmployeeId.
			if (iRowPointer == -1)
				return;
			string vString;
			string strHardDelete = bHardDelete ? "1" : "0";
			if (BOGlobals.conn == null)
			{
				BOGlobals.conn = new SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
				BOGlobals.conn.Open();

			}
			// The arguments are the key, the 29 values, the audit level, the user id, an empty
			// criteria and the hard-delete flag (1 or 0).
			vString = string.Format("exec zsp_EmployeeDelete {0}, {1}, {2}, {3}, '', {4}", 
				mtProps.EmployeeId.ToString(),
				InsertValues(),
				miAuditLevel,
				mlUID.ToString(),
				strHardDelete);

			SqlCommand cmd;
			if (!BOGlobals.gbInTransaction)
				cmd = new SqlCommand(vString, BOGlobals.conn);
			else
				cmd = new SqlCommand(vString, BOGlobals.conn, BOGlobals.trans);
			cmd.ExecuteNonQuery();
			if (!BOGlobals.gbInTransaction)
			{
				BOGlobals.conn.Close();
				BOGlobals.conn = null;
			}
			return;
		}
		/// <summary>
		/// Delete records
		/// </summary>
		private void CriteriaDeleteBase(string sCriteria, bool bHardDelete = true)
		{
			string vString;
			string strHardDelete = bHardDelete ? "1" : "0";
			if (BOGlobals.conn == null)
			{
				BOGlobals.conn = new SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
				BOGlobals.conn.Open();

			}
			// The criteria travels as a quoted string with its quotes doubled, so Phone = 'x'
			// arrives at the procedure as that same text. The current record's key and values are
			// sent alongside it.
			vString = string.Format("exec zsp_EmployeeDelete {0}, {1}, {2}, {3}, '{4}', {5}", 
				mtProps.EmployeeId.ToString(),
				InsertValues(),
				miAuditLevel,
				mlUID.ToString(),
				sCriteria.Replace("'", "''"),
				strHardDelete);

			SqlCommand cmd;
			if (!BOGlobals.gbInTransaction)
				cmd = new SqlCommand(vString, BOGlobals.conn);
			else
				cmd = new SqlCommand(vString, BOGlobals.conn, BOGlobals.trans);
			cmd.ExecuteNonQuery();
			if (!BOGlobals.gbInTransaction)
			{
				BOGlobals.conn.Close();
				BOGlobals.conn = null;
			}
			return;
		}

		public void MassEditStart()
		{
			// Keeps the current record so MassEditEnd can restore it, and starts the list with a
			// single pipe.
			mtSave = mtProps;
			mbEdit = true;
			msMassUpdateList = "|";
			mbMassEditMode = true;
			return;
		}

		public void MassEditEnd()
		{
			// Puts back the record saved at MassEditStart, discarding the values that were set for
			// the mass update.
			mtProps = mtSave;
			mbEdit = false;
			msMassUpdateList = "";
			mbMassEditMode = false;
			return;
		}
		private void MassEditRecord(string sColumn)
		{
			if (mbMassEditMode)
			{
				// Matching with delimiters on both sides stops one name from matching inside
				// another. Setting the same property twice records it once.
				if (!msMassUpdateList.Contains("|" + sColumn +"|")) 
				{
					msMassUpdateList += sColumn + "|";
				}
			}
			return;
		}
		public void MassEditCommit(string sCriteria)
		{
			// Does not end mass-edit mode; call MassEditEnd afterwards to restore the record and
			// stop tracking.
			string vString = "exec zsp_EmployeeCommit ";
			// Each of the 30 columns gets its formatted value if its property was set during mass
			// edit, and NULL otherwise. Unlike InsertValues, the key is included here.
			vString += (msMassUpdateList.Contains("|EmployeeId|")) ? sDbFormat("EmployeeId") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|CompanyId|")) ? sDbFormat("CompanyId") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|BranchId|")) ? sDbFormat("BranchId") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|EmployeeCode|")) ? sDbFormat("EmployeeCode") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|FirstName|")) ? sDbFormat("FirstName") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|LastName|")) ? sDbFormat("LastName") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|EmailAddress|")) ? sDbFormat("EmailAddress") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|UserName|")) ? sDbFormat("UserName") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|Password|")) ? sDbFormat("Password") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|AllowLogin|")) ? sDbFormat("AllowLogin") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|Administrator|")) ? sDbFormat("Administrator") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|JobTitle|")) ? sDbFormat("JobTitle") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|Department|")) ? sDbFormat("Department") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|SubContractor|")) ? sDbFormat("SubContractor") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|Phone|")) ? sDbFormat("Phone") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|ViewOnly|")) ? sDbFormat("ViewOnly") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|DefaultFileTypeId|")) ? sDbFormat("DefaultFileTypeId") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|HourlyCost|")) ? sDbFormat("HourlyCost") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|AuthUsername|")) ? sDbFormat("AuthUsername") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|AuthPassword|")) ? sDbFormat("AuthPassword") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|DeletedFlag|")) ? sDbFormat("DeletedFlag") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|FldWorkOrderPrefix|")) ? sDbFormat("FldWorkOrderPrefix") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|MobileUser|")) ? sDbFormat("MobileUser") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|EmployeeRoleId|")) ? sDbFormat("EmployeeRoleId") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|ReportsToId|")) ? sDbFormat("ReportsToId") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|EmployeeStatus|")) ? sDbFormat("EmployeeStatus") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|CallCentreId|")) ? sDbFormat("CallCentreId") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|DispatchCentreId|")) ? sDbFormat("DispatchCentreId") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|SchedTimeStart|")) ? sDbFormat("SchedTimeStart") + ", " : "NULL, ";
			vString += (msMassUpdateList.Contains("|SchedTimeEnd|")) ? sDbFormat("SchedTimeEnd") + ", " : "NULL, ";
			// Ends with the audit level, the quoted criteria and the user id. This gives the same
			// argument shape as CommitBase, with the criteria in the slot CommitBase leaves empty.
			vString += miAuditLevel.ToString() + ", " + "'" + sCriteria.Replace("'", "''") + "', " + mlUID.ToString();

			// The command text is complete before any connection is opened. The open-and-close
			// handling then follows the other database methods.
			if (BOGlobals.conn == null)
			{
				BOGlobals.conn = new SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
				BOGlobals.conn.Open();

			}

			SqlCommand cmd;
			if (!BOGlobals.gbInTransaction)
				cmd = new SqlCommand(vString, BOGlobals.conn);
			else
				cmd = new SqlCommand(vString, BOGlobals.conn, BOGlobals.trans);
			cmd.ExecuteNonQuery();
			if (!BOGlobals.gbInTransaction)
			{
				BOGlobals.conn.Close();
				BOGlobals.conn = null;
			}
			return;
		}

		/// <summary>
		/// Starts a tranasaction
		/// </summary>
		public void BeginTrans()
		{
			// A second call while a transaction is open does nothing, so transactions do not nest.
			// The transaction sits on the shared connection used by every instance.
			if (!BOGlobals.gbInTransaction)
			{
				BOGlobals.conn = new SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
				BOGlobals.conn.Open();
				BOGlobals.trans = BOGlobals.conn.BeginTransaction();
				BOGlobals.gbInTransaction = true;
				BOGlobals.gbTransactionError = false;
			}
		}

		/// <summary>
		/// Commits a tranasaction
		/// </summary>
		public void CommitTrans()
		{
			if (BOGlobals.gbInTransaction)
			{
				// Commits and then closes the shared connection. The next database call opens a
				// new connection outside any transaction.
				BOGlobals.trans.Commit();
				BOGlobals.trans = null;
				BOGlobals.conn.Close();
				BOGlobals.conn = null;
				BOGlobals.gbInTransaction = false;
			}
		}

		/// <summary>
		/// Rollsback a tranasaction 
		/// </summary>
		public void RollbackTrans()
		{
			if (BOGlobals.gbInTransaction)
			{
				// Rolls back all work done on the shared connection since BeginTrans, whichever
				// instance did it.
				BOGlobals.trans.Rollback();
				BOGlobals.trans = null;
				BOGlobals.conn.Close();
				BOGlobals.conn = null;
				BOGlobals.gbInTransaction = false;
			}
		}

		/// <summary>
		/// Load by criteria
		/// </summary>
		private void LoadDeletesBase(DateTime dFrom, DateTime dTo)
		{
			if (BOGlobals.conn == null)
			{
				BOGlobals.conn = new SqlConnection("server=" + BOGlobals.gsServer + ";database=" + BOGlobals.gsDatabase + ";user=" + BOGlobals.gsUser + ";password=" + BOGlobals.gsPassword);
				BOGlobals.conn.Open();
			}

			SqlDataAdapter d;
			SqlCommand c;
			if (!BOGlobals.gbInTransaction)
			{
				// Reads the history table under the alias Employee with the usual column list. It
				// keeps only delete entries whose zzTs lies strictly between the two times, oldest
				// first. The times are written as yyyy/MM/dd HH:mm:ss.fff under invariant culture,
				// down to milliseconds.
				c = new SqlCommand(
					"SELECT " + LoadFields() + " " + 
					"FROM zzEmployee Employee " + 
					"WHERE zzAction = 'D' " + 
					"AND zzTs > '" + dFrom.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + 
					"' AND zzTs < '" + dTo.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' " + 
					"ORDER BY zzTs", 
					BOGlobals.conn);
			}
			else // inside transaction (no close)
			{
				c = new SqlCommand(
					"SELECT " + LoadFields() + " " + 
					"FROM zzEmployee Employee " +
					"WHERE zzAction = 'D' " +
					"AND zzTs > '" + dFrom.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) +
					"' AND zzTs < '" + dTo.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' " +
					"ORDER BY zzTs", 
					BOGlobals.conn,
					BOGlobals.trans);
			}
			d = new SqlDataAdapter(c);

			ds = new DataSet();

			// Filled into a table named Employee, so ItemSet and the navigation methods work on
			// these rows exactly as after Load.
			d.Fill(ds, "Employee");
			iRowCount = ds.Tables["Employee"].Rows.Count;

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
			mlValidationCode = enumEmployee_ERRORCODES.EMPLOYEE_OKAY;
			if (!BOGlobals.gbInTransaction)
			{
				BOGlobals.conn.Close();
				BOGlobals.conn = null;
			}
			return;
		}

		/// <summary>
		/// Load by criteria
		/// </summary>
		private void LoadInsertsUpdatesBase(DateTime dFrom, DateTime dTo)
		{
			// Selects live Employee rows whose key has an insert or update entry in the window.
			// Because of IN, a row changed several times appears once.
			LoadBase("EmployeeId IN (" + 
				"SELECT EmployeeId " + 
				"FROM zzEmployee " + 
				"WHERE zzTs > '" + dFrom.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) +
				"' AND zzTs < '" + dTo.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' " + 
				"AND zzAction IN ('I','U'))");
		}

		/// <summary>
		/// Get the ZDS Delete command
		/// </summary>
		/// <returns>The string with SQL command</returns>
		public string GetDeleteCommand()
		{
			// Builds but does not run a soft-delete command (hard-delete flag 0) for the current
			// record. The key is formatted directly, which gives the same digits as ToString.
			return (string.Format("EXEC zsp_EmployeeDelete {0}, {1}, {2}, {3},'',0", 
				mtProps.EmployeeId,
				InsertValues(),
				miAuditLevel,
				mlUID));
		}

		/// <summary>
		/// Get the ZDS Commit comamnd
		/// </summary>
		/// <returns>The string with SQL command</returns>
		public string GetCommitCommand()
		{
			// Returns the same text that CommitBase executes, for the caller to run elsewhere;
			// nothing here reads back a new key.
			return (string.Format("EXEC zsp_EmployeeCommit {0}, {1}, {2}, '', {3}", 
				mtProps.EmployeeId,
				InsertValues(),
				miAuditLevel,
				mlUID));
		}

		/// <summary>
		/// Get a count of records
		/// </summary>
		/// <returns>The number of records</returns>
		public int ListCount()
		{
			// The number of rows from the last load; navigation does not change it.
			return iRowCount;
		}

		public void SetUserID(int lUID, bool bGlobal = false)
		{
			// With bGlobal true the shared default changes too, but only instances constructed
			// afterwards pick it up.
			mlUID = lUID;
			if (bGlobal == true)
				BOGlobals.glUID = lUID;
		}
		public int UserID { get { return mlUID; } }
		public int GlobalUserID { get { return BOGlobals.glUID; } }

		public string ColumnHeading()
		{
			// A tab-separated form of the load column list: 30 headings with EmployeeId first.
			return LoadFields().Replace(", ", "\t");
		}

		public string ColumnList()
		{
			string str = "";
			// The key comes first, then each insert column through sDbFormat, joined with a
			// placeholder instead of a real tab.
			str = mtProps.EmployeeId.ToString() + "{tab}" + string.Join("{tab}", Array.ConvertAll(InsertFields().Split(new[] { ", " }, StringSplitOptions.None), sDbFormat));
			str = str.Replace("\r\n", "<LF>");
			// Real tabs inside values are stripped before the placeholder becomes a tab, so values
			// cannot add columns. Line breaks become <LF> so each record stays on one line.
			str = str.Replace("\t", "");
			// Removing quotes strips the SQL quoting and the doubled quotes too, so it's comes out
			// as its; empty optional values show as the word Null.
			str = str.Replace("'", "");
			str = str.Replace("{tab}", "\t");
			return str;
		}

		public void UiToObj(string asName, string asValue, bool bMassUpdateMode = false)
		{
		}

		public void Initialize()
		{
		}
		/// <summary>
		/// Both read the shared flags, so they reflect a transaction started through any instance.
		/// </summary>
		public bool bInTransaction { get { return BOGlobals.gbInTransaction; } }
		public bool bTransactionError { get { return BOGlobals.gbTransactionError; } }
	}
}
