/*
 * Reads and edits a local Access database (dtw.mdb) that holds import run logs, mapping rules and
 * the OTRT table of names and file names. init must run first to pick the OLE DB provider and
 * build the connection string; then Connect, connectMap or ConnectTT opens the shared connection
 * and the recordsets for one table group. Lookups and edits work on the current row and filter of
 * these public recordsets, so reads and updates depend on an earlier Find, filter or open. Most
 * errors go to ClassExtension.ErrorDealing and are swallowed, so callers get null, false, an empty
 * string or 0 instead of an exception.
 */
using System;
using System.Windows.Forms;
using ADODB;
using DialogResult = System.Windows.Forms.DialogResult;
using SAPbobsCOM;
using Sbo.Dtw;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System.IO;

namespace DTW
{
	public class clsADO
	{
		/// <summary>
		/// Shared by all three connect methods, each of which calls Open on it. Disconnect sets it
		/// to null, so init must run again before the next connect.
		/// </summary>
		public ADODB.Connection connection;
		/// <summary>
		/// Recreated on every connect. The OTRT methods reuse it for their parameterized
		/// statements.
		/// </summary>
		public ADODB.Command comm;
		/// <summary>
		/// OLOG, LOG1, LOG2 and LOG3 are opened by Connect; OSMP and SMP1 by connectMap; OTRT by
		/// ConnectTT.
		/// </summary>
		public ADODB.Recordset rsOLog;
		public ADODB.Recordset rsLog1;
		public ADODB.Recordset rsLog2;
		public ADODB.Recordset rsLog3;
		public ADODB.Recordset rsOsmp;
		public ADODB.Recordset rsSmp1;
		/// <summary>
		/// Starts as the OTRT table cursor, but addTT and FindFileName replace it with the result
		/// of their own commands.
		/// </summary>
		public ADODB.Recordset rsTT;
		
		/// <summary>
		/// Object type stored by FilterMapRules and read by FindMapName to build the SMP1 filter,
		/// so FilterMapRules must run before any map-name lookup.
		/// </summary>
		private BoObjectTypes m_bo;
		
		/// <summary>
		/// Jet 4.0 is a 32-bit-only provider, so a 64-bit process uses ACE instead. If dtw.mdb is
		/// not in the startup folder, the user sees a message and the process exits with code 0.
		/// </summary>
		internal void init()
		{
			connection = new ADODB.Connection();
			if (ClassExtension.Is64Version())
			{
				connection.Provider = "Microsoft.ACE.OLEDB.12.0";
			}
			else
			{
				connection.Provider = "Microsoft.Jet.OLEDB.4.0";
			}
			string tDBPath = Application.StartupPath + "\\dtw.mdb";
			if (ModLoadSub.fileExists(tDBPath))
			{
				string sasConnecttionStr = tDBPath;
				bool isHosting = Env.IsHosting();
				// When hosted, a per-user copy is opened instead. It is seeded once from the database
				// in the startup folder into a "DTW" folder beside the attachment path. An existing
				// copy is never overwritten.
				if (isHosting)
				{
					sasConnecttionStr = frmLogin.DefInstance.AttachmentPath;
					if (string.IsNullOrEmpty(sasConnecttionStr))
					{
						sasConnecttionStr = tDBPath;
					}
					// Worked path: with AttachmentPath C:\a\b the copy is C:\a\DTW\dtw.mdb. With
					// an empty AttachmentPath the parent of the startup copy is used, giving
					// StartupPath\DTW\dtw.mdb.
					sasConnecttionStr = System.IO.Directory.GetParent(sasConnecttionStr).FullName;
					sasConnecttionStr = System.IO.Path.Combine(sasConnecttionStr, "DTW");
					if (!System.IO.Directory.Exists(sasConnecttionStr))
					{
						System.IO.Directory.CreateDirectory(sasConnecttionStr);
					}
					sasConnecttionStr = System.IO.Path.Combine(sasConnecttionStr, "dtw.mdb");
					if (!System.IO.File.Exists(sasConnecttionStr))
					{
						System.IO.File.Copy(tDBPath, sasConnecttionStr);
					}
				}
				try
				{
					// Clears file attributes such as read-only so the database can be opened for
					// writing. A failure here is ignored.
					Microsoft.VisualBasic.FileSystem.SetAttr(sasConnecttionStr, Microsoft.VisualBasic.Constants.vbNormal);
				}
				catch (Exception exx)
				{
				}
				
				// Only the data source goes into the string, because the provider was already set
				// on the connection object.
				connection.ConnectionString = "Data Source = " + sasConnecttionStr;
			}
			else
			{
				ClassExtension.ErrorDealing(Properties.Resources.str65022, Properties.Resources.str65023, System.Windows.Forms.MessageBoxIcon.None);
				Environment.Exit(0);
			}
		}
		
		/// <summary>
		/// Returns the logID of the last OLOG row under the current order and filter, or 0 when the
		/// recordset is empty. It leaves the cursor on the last row.
		/// </summary>
		public int lastLog()
		{
			int functionReturnValue = 0;
			
			try
			{
				if (rsOLog.BOF & rsOLog.EOF)
				{
					functionReturnValue = 0;
				}
				else
				{
					rsOLog.MoveLast();
					functionReturnValue = int.Parse(rsOLog.Fields["logID"].Value.ToString());
				}
			}
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing(Excep);
			}
			
			return functionReturnValue;
		}
		
		/// <summary>
		/// Any COMException during open is treated as a 32/64-bit mismatch and ends the process.
		/// Other errors are only reported. Dynamic cursors with optimistic locking let later
		/// methods write through Fields and Update.
		/// </summary>
		public void Connect()
		{
			try
			{
				rsOLog = new ADODB.Recordset();
				rsLog1 = new ADODB.Recordset();
				rsLog2 = new ADODB.Recordset();
				rsLog3 = new ADODB.Recordset();
				connection.Open();
				comm = new ADODB.Command();
				comm.ActiveConnection = connection;
				rsOLog.Open("OLOG", connection, ADODB.CursorTypeEnum.adOpenDynamic, ADODB.LockTypeEnum.adLockOptimistic, (int)ADODB.CommandTypeEnum.adCmdTable);
				rsLog1.Open("LOG1", connection, ADODB.CursorTypeEnum.adOpenDynamic, ADODB.LockTypeEnum.adLockOptimistic, (int)ADODB.CommandTypeEnum.adCmdTable);
				rsLog2.Open("LOG2", connection, ADODB.CursorTypeEnum.adOpenDynamic, ADODB.LockTypeEnum.adLockOptimistic, (int)ADODB.CommandTypeEnum.adCmdTable);
				rsLog3.Open("LOG3", connection, ADODB.CursorTypeEnum.adOpenDynamic, ADODB.LockTypeEnum.adLockOptimistic, (int)ADODB.CommandTypeEnum.adCmdTable);
			}
			catch (System.Runtime.InteropServices.COMException ex)
			{
				
				ClassExtension.ErrorDealing("The DTW bit and the MS Office bit are incompatible (32-bit/64-bit); You may need to reinstall MS Office driver or DTW (including DI) in order to run identical bit executables");
				Environment.Exit(0);
			}
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing(Excep);
			}
		}
		
		public void connectMap()
		{
			try
			{
				rsOsmp = new ADODB.Recordset();
				rsSmp1 = new ADODB.Recordset();
				connection.Open();
				comm = new ADODB.Command();
				comm.ActiveConnection = connection;
				rsOsmp.Open("OSMP", connection, ADODB.CursorTypeEnum.adOpenDynamic, ADODB.LockTypeEnum.adLockOptimistic, (int)ADODB.CommandTypeEnum.adCmdTable);
				rsSmp1.Open("SMP1", connection, ADODB.CursorTypeEnum.adOpenDynamic, ADODB.LockTypeEnum.adLockOptimistic, (int)ADODB.CommandTypeEnum.adCmdTable);
			}
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing(Excep);
			}
		}
		
		public void Disconnect()
		{
			try
			{
				connection.Close();
				connection = null;
			}
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing(Excep);
			}
		}
		
		/// <summary>
		/// Narrows both OLOG and LOG1 to one log. The filters stay in place for later calls until
		/// RefreshRecordset clears them.
		/// </summary>
		public void FindAllWantedlog_Sublog(ref string pLogID)
		{
			try
			{
				rsOLog.Filter = "logID = " + pLogID;
				rsLog1.Filter = "logID = " + pLogID;
			}
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing(Excep);
			}
		}
		
		public string FindDescriptionFromStatusID(ref string pStatID)
		{
			
			string functionReturnValue = null;
			try
			{
				// Start value 1 is adBookmarkFirst, so the search always begins at the first row.
				// With no match the cursor sits at EOF, reading the field throws, the error is
				// reported and null is returned.
				rsLog2.Find("statusID = " + pStatID, 0, ADODB.SearchDirectionEnum.adSearchForward, 1);
				functionReturnValue = (rsLog2.Fields["description"].Value).ToString();
				return functionReturnValue;
			}
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing(Excep);
			}
			
			return null;
		}
		
		public string FindDescriptionFromModeID(ref string pModeID)
		{
			
			string functionReturnValue = null;
			try
			{
				rsLog3.Find("ModeID = " + pModeID, 0, ADODB.SearchDirectionEnum.adSearchForward, 1);
				functionReturnValue = (rsLog3.Fields["description"].Value).ToString();
				return functionReturnValue;
			}
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing(Excep);
			}
			
			return null;
		}
		
		/// <summary>
		/// Unlike the two lookups above, a miss or an error returns an empty string without
		/// reporting anything.
		/// </summary>
		public string FindStatusIDfromDescription(ref string pDesc)
		{
			string functionReturnValue = null;
			try
			{
				
				rsLog2.Find("description = " + pDesc, 0, ADODB.SearchDirectionEnum.adSearchForward, 1);
				functionReturnValue = (rsLog2.Fields["StatusId"].Value).ToString();
				
				return functionReturnValue;
			}
			catch (Exception Excep)
			{
			}
			
			return string.Empty;
		}
		
		public string FindSublogDescription(ref string pLogID)
		{
			
			string functionReturnValue = null;
			try
			{
				
				// Finds the first LOG1 row for the log. Any filter left by FindAllWantedlog_Sublog
				// limits this search.
				rsLog1.Find("LogID = " + pLogID, 0, ADODB.SearchDirectionEnum.adSearchForward, 1);
				functionReturnValue = (rsLog1.Fields["description"].Value).ToString();
				return functionReturnValue;
			}
			catch (Exception Excep)
			{
			}
			
			return string.Empty;
		}
		
		/// <summary>
		/// Writes the run's totals and add/update success and failure counts onto its OLOG row.
		/// ErrorFilePath keeps its old value when pErrorfile is null or empty. Every failure,
		/// including no matching row, is silently ignored.
		/// </summary>
		public void updateLogCnt(ref string pLogID, ref int pTotal, ref int pCSld, ref int pCFld, ref int pUSld, ref int pUFld, ref string pErrorfile)
		{
			try
			{
				rsOLog.Find("LogId = " + pLogID, 0, ADODB.SearchDirectionEnum.adSearchForward, 1);
				rsOLog.Fields["TotalRecord"].Value = pTotal;
				rsOLog.Fields["AddSucCnt"].Value = pCSld;
				rsOLog.Fields["AddFaiCnt"].Value = pCFld;
				rsOLog.Fields["UpdSucCnt"].Value = pUSld;
				rsOLog.Fields["UpdFaiCnt"].Value = pUFld;
				if (!string.IsNullOrEmpty(pErrorfile))
				{
					rsOLog.Fields["ErrorFilePath"].Value = pErrorfile;
				}

				rsOLog.Update();
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// Soft delete: it only sets the flag. cleanDeletedLog physically removes flagged rows.
		/// Always returns null.
		/// </summary>
		public object deleteLog(ref string pLogID)
		{
			try
			{
				rsOLog.Find("LogId = " + pLogID, 0, ADODB.SearchDirectionEnum.adSearchForward, 1);
				rsOLog.Fields["delflag"].Value = true;
				rsOLog.Update();
			}
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing(Excep);
			}
			
			return null;
		}
		
		public object undoDeletedLog(ref string pLogID)
		{
			try
			{
				rsOLog.Find("LogId = " + pLogID, 0, ADODB.SearchDirectionEnum.adSearchForward, 1);
				rsOLog.Fields["DelFlag"].Value = false;
				rsOLog.Update();
			}
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing(Excep);
			}
			
			return null;
		}
		
		/// <summary>
		/// Removes every flagged OLOG row together with its error-file folder, then removes the
		/// LOG1 rows for the IDs in pDeletedLog. That collection is 1-based and is not built from
		/// OLOG here, so the caller must pass the matching IDs. Both recordsets are left filtered
		/// until RefreshRecordset runs.
		/// </summary>
		public object cleanDeletedLog(ref Collection pDeletedLog)
		{
			try
			{
				int i = 0;
				rsOLog.Filter = "delflag = true";
				if (!rsOLog.EOF)
				{
					while (!(rsOLog.EOF))
					{
						if (!string.IsNullOrEmpty(Convert.ToString(rsOLog.Fields["ErrorFilePath"].Value)))
						{
							string errorFilePath = "";
							if (Env.IsHosting())
							{
								string user = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
								// Hosted example: stored value X resolves to
								// LocalAppData\Contoso\Data Transfer Workbench\error files\X. When
								// UserStorage is set, it becomes UserStorage\Data Transfer
								// Workbench\error files\X instead.
								errorFilePath = Path.Combine(user, "Contoso", "Data Transfer Workbench");
								errorFilePath += @"\error files\" + rsOLog.Fields["ErrorFilePath"].Value;
								if (!string.IsNullOrEmpty(frmLogin.DefInstance.UserStorage))
								{
									errorFilePath = Path.Combine(frmLogin.DefInstance.UserStorage, "Data Transfer Workbench");
									errorFilePath += @"\error files\" + rsOLog.Fields["ErrorFilePath"].Value;
								}
							}
							else
							{
								errorFilePath = Application.StartupPath + @"\error files\" + rsOLog.Fields["ErrorFilePath"].Value;
							}
							// The run's error-file folder is deleted before the row (runs whose
							// failed records were not written out have none).
							if (Directory.Exists(errorFilePath))
							{
								Directory.Delete(errorFilePath, true);
							}
						}
						rsOLog.Delete(AffectEnum.adAffectCurrent);
						// After deleting the current row, MoveNext advances to the next row that
						// still matches the filter.
						rsOLog.MoveNext();
					}
				}
				
				for (i = 1; i <= pDeletedLog.Count; i++)
				{
					rsLog1.Filter = "logid = " + pDeletedLog[i];
					if (!rsLog1.EOF)
					{
						while (!(rsLog1.EOF))
						{
							rsLog1.Delete(AffectEnum.adAffectCurrent);
							rsLog1.MoveNext();
						}
					}
				}
				
				
			}
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing(Excep);
			}
			
			return null;
		}
		
		/// <summary>
		/// Drops the filters and requeries so both recordsets again show every row, including
		/// changes saved since they were opened.
		/// </summary>
		public void RefreshRecordset()
		{
			try
			{
				rsOLog.Filter = FilterGroupEnum.adFilterNone;
				rsLog1.Filter = FilterGroupEnum.adFilterNone;
				rsOLog.Requery();
				rsLog1.Requery();
			}
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing(Excep);
			}
		}
		
		/// <summary>
		/// Limits OSMP to rules for one object type and stores that type for FindMapName.
		/// </summary>
		public void FilterMapRules(ref BoObjectTypes pobj)
		{
			try
			{
				rsOsmp.Filter = "object = " + ClassExtension.GetBoEnumFromType(pobj);
				this.m_bo = pobj;
			}
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing(Excep);
			}
		}
		
		public bool FindMapName(string pMapName)
		{
			bool functionReturnValue = false;
			
			string tsql = null;
			string tsql1 = null;
			try
			{
				// Doubles single quotes so the name fits inside the quoted criterion. For example,
				// O'Neil becomes MapName = 'O''Neil'.
				string mapName = pMapName == null ? null : pMapName.Replace("'", "''");
				tsql = Strings.Replace("MapName = '&1'", "&1", mapName, 1, -1, CompareMethod.Binary);
				rsOsmp.Find(tsql, 0, ADODB.SearchDirectionEnum.adSearchForward, 1);
				// Example: map name Sales with object code 2 gives the SMP1 filter MapName =
				// 'Sales' and object = '2'. This filter is set whether or not OSMP matched.
				tsql1 = Strings.Replace((tsql + " and object = '&1'"), "&1", (ClassExtension.GetBoEnumFromType(this.m_bo).ToString()), 1, -1, CompareMethod.Binary);
				rsSmp1.Filter = tsql1;
				// EOF after Find means no OSMP row under the current object filter has this name.
				// On a match the cursor rests on that row for the caller to edit.
				if (rsOsmp.EOF)
				{
					functionReturnValue = false;
				}
				else
				{
					functionReturnValue = true;
				}
				
				return functionReturnValue;
			}
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing(Excep);
			}
			
			return false;
		}
		
		/// <summary>
		/// Soft-deletes the rule found by FindMapName, then clears the SMP1 filter that the lookup
		/// left behind.
		/// </summary>
		public object deleteMapName(string pMapName)
		{
			try
			{
				if (FindMapName(pMapName))
				{
					rsOsmp.Fields["DelFlag"].Value = true;
					rsOsmp.Update();
				}
				
				rsSmp1.Filter = FilterGroupEnum.adFilterNone;
			}
			
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing(Excep);
			}
			
			return null;
		}
		
		public object undoDeletedMapName(ref string pMapName)
		{
			try
			{
				if (FindMapName(pMapName))
				{
					rsOsmp.Fields["DelFlag"].Value = false;
					rsOsmp.Update();
				}
				
				rsSmp1.Filter = FilterGroupEnum.adFilterNone;
			}
			
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing(Excep);
			}
			
			return null;
		}
		
		/// <summary>
		/// For each name, deletes the OSMP row and every SMP1 row that matches both the name and
		/// the stored object type. Rows under other object types are kept.
		/// </summary>
		public void cleanDeletedMapRule(ref Collection pDeletedMapRule)
		{
			try
			{
				int i = 0;
				for (i = 1; i <= pDeletedMapRule.Count; i++)
				{
					if (FindMapName((pDeletedMapRule[i]).ToString()))
					{
						rsOsmp.Delete(AffectEnum.adAffectCurrent);
						
						while (!(rsSmp1.EOF))
						{
							rsSmp1.Delete(AffectEnum.adAffectCurrent);
							rsSmp1.MoveNext();
						}
					}
				}
				rsSmp1.Filter = FilterGroupEnum.adFilterNone;
			}
			
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing(Excep);
			}
		}
		
		/// <summary>
		/// Closes OLOG, LOG1 and LOG2 only. LOG3 and the connection stay open.
		/// </summary>
		public void CloseLog()
		{
			try
			{
				rsOLog.Close();
				rsLog1.Close();
				rsLog2.Close();
			}
			
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing(Excep);
			}
		}
		
		/// <summary>
		/// Closes the map recordsets and then the connection, so init is needed before
		/// reconnecting.
		/// </summary>
		public void CloseMap()
		{
			try
			{
				rsOsmp.Close();
				rsSmp1.Close();
				this.Disconnect();
			}
			
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing(Excep);
			}
		}
		
		public void ConnectTT()
		{
			try
			{
				rsTT = new ADODB.Recordset();
				connection.Open();
				comm = new ADODB.Command();
				comm.ActiveConnection = connection;
				rsTT.Open("OTRT", connection, ADODB.CursorTypeEnum.adOpenDynamic, ADODB.LockTypeEnum.adLockOptimistic, (int)ADODB.CommandTypeEnum.adCmdTable);
			}
			
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing(Excep);
			}
		}
		
		/// <summary>
		/// Reads the names from rsTT's current position to EOF, so it relies on a freshly opened
		/// cursor from ConnectTT. The buffer has 101 slots, indices 0 to 100. If OTRT has no rows,
		/// ttName stays null and null is what gets passed to DeepCopy.
		/// </summary>
		public string[] getTTName()
		{
			string[] functionReturnValue = null;
			int j = 0;
			
			try
			{
				int i = 0;
				string[] ttName = null;
				string[] tmpTTNameArr = new string[101];
				
				i = 0;
				if (!(rsTT.EOF))
				{
					while (!(rsTT.EOF))
					{
						tmpTTNameArr[i] = (string) (rsTT.Fields["Name"].Value);
						// Each pass rebuilds ttName one slot longer and copies all names so far,
						// so after n rows it holds n names.
						ttName = new string[i + 1];
						for (j = 0; j <= i; j++)
						{
							ttName[j] = tmpTTNameArr[j];
						}
						i = i + 1;
						rsTT.MoveNext();
					}
				}
				
				functionReturnValue = (ClassExtension.DeepCopy(ttName));
			}
			
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing((Excep));
			}
			
			return functionReturnValue;
		}
		
		/// <summary>
		/// Returns false without inserting when the name already exists. On success it also appends
		/// the name to frmExpression's combo box and selects it.
		/// </summary>
		public bool addTT(string ttName, ref string fileName)
		{
			bool functionReturnValue = false;
			try
			{
				string commandStr = string.Empty;
				commandStr = "select * from OTRT where Name=@ttName";
				comm.CommandText = commandStr;
				comm.CreateParameter("@ttName", DataTypeEnum.adEmpty, ParameterDirectionEnum.adParamInput, 0);
				// Parameters are filled by position, matching their order in the command text:
				// Name at index 0, fileName at index 1.
				comm.Parameters[0].Value = ttName;
				// rsTT is closed here because it is about to be replaced by the command's result.
				rsTT.Close();
				object thisRow = null;
				rsTT = comm.Execute(out thisRow, Type.Missing, -1);
				if (rsTT.EOF)
				{
					commandStr = "insert into OTRT (Name,fileName) values(@ttName,@fileName)";
					comm.CommandText = commandStr;
					comm.CreateParameter("@ttName", DataTypeEnum.adEmpty, ParameterDirectionEnum.adParamInput, 0);
					comm.CreateParameter("@fileName", DataTypeEnum.adEmpty, ParameterDirectionEnum.adParamInput, 0);
					comm.Parameters[0].Value = ttName;
					comm.Parameters[1].Value = fileName;
					rsTT.Close();
					thisRow = null;
					rsTT = comm.Execute(out thisRow, Type.Missing, -1);
					
					frmExpression.DefInstance.cboTT.Items.Insert(frmExpression.DefInstance.cboTT.Items.Count, ttName);
					frmExpression.DefInstance.cboTT.Text = ttName;
					
					functionReturnValue = true;
				}
				else
				{
					ClassExtension.ErrorDealing("This item name is exist, Please change name.");
					functionReturnValue = false;
				}
				
			}
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing((Excep));
			}
			return functionReturnValue;
		}
		
		/// <summary>
		/// Deletes every OTRT row with this name. A name with no rows has no effect.
		/// </summary>
		public void deleteTT(ref string ttName)
		{
			try
			{
				string commandStr = null;
				commandStr = "delete from OTRT where Name=@ttName";
				comm.CommandText = commandStr;
				comm.CreateParameter("@ttName", DataTypeEnum.adEmpty, ParameterDirectionEnum.adParamInput, 0);
				comm.Parameters[0].Value = ttName;
				
				object thisRow = null;
				comm.Execute(out thisRow, Type.Missing, -1);
				
			}
			
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing((Excep));
			}
		}
		
		public void CloseTT()
		{
			try
			{
				
				// After an insert, rsTT holds the result of a statement that returns no rows, so
				// it may already be closed. The state check avoids closing it twice.
				if ((rsTT.State) != ((int) ADODB.ObjectStateEnum.adStateClosed))
				{
					rsTT.Close();
				}
				this.Disconnect();
			}
			
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing((Excep));
			}
		}
		
		/// <summary>
		/// Returns the fileName of the first row with this name, or null when there is no such row
		/// or an error is reported. Afterwards rsTT holds only this query's rows.
		/// </summary>
		public string FindFileName(string ttName)
		{
			string functionReturnValue = null;
			try
			{
				string commandStr = null;
				commandStr = "select * from OTRT where Name = @ttName";
				rsTT.Close();
				//Get the record containing the fileName fields
				object thisRow = null;
				comm.CommandText = commandStr;
				comm.CreateParameter("@ttName", DataTypeEnum.adEmpty, ParameterDirectionEnum.adParamInput, 0);
				comm.Parameters["@ttName"].Value = ttName;
				rsTT = comm.Execute(out thisRow, Type.Missing, -1);
				
				if (!(rsTT.EOF))
				{
					functionReturnValue = (rsTT.Fields["fileName"].Value).ToString();
				}
			}
			
			catch (Exception Excep)
			{
				ClassExtension.ErrorDealing((Excep));
			}
			
			return functionReturnValue;
		}
	}
}
