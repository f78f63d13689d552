/*
 * Records data-load runs in a database through a clsADO connection. A run is a header row in
 * rsOLog with sublog detail rows in rsLog1. Call init first, because every other method goes
 * through the connection held in ca. During a run, CreateLog writes the header and starts an
 * in-memory buffer; CreateSublog adds tab-separated lines with a one-character success flag;
 * CreateSublog2 writes the buffer to rsLog1; UpdateLog stores the final counts. For viewing,
 * listLog and isEndofSublog act as cursors that copy the current row into the public fields and
 * then advance. Delete, Undo and PurgeDeletedLog share the deletedLog stack.
 */
using DTW.Properties;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;

namespace DTW {

internal class clsLog
{
	/// <summary>
	/// Pattern passed to Format when log IDs are built from the last log number.
	/// </summary>
	private const string C_LOG_FORMAT = "000000000000";
	/// <summary>
	/// Error-file name template; its %1 is replaced with the formatted next log ID.
	/// </summary>
	private const string C_FILENAME_ERRORFILE = "Run%1_FailedRecords";
	public string logID = string.Empty;
	public string delFlag = string.Empty;
	public string dateTime = string.Empty;
	public string userName = string.Empty;
	public string company = string.Empty;
	public string server = string.Empty;
	public string SFLoadFlag = string.Empty;
	public string errorFilePath = string.Empty;
	public string description = string.Empty;
	public string keyField = string.Empty;
	public string sublogStatus = string.Empty;
	public int CUMMode;
	public int TotalRecord;
	public int AddSucCnt;
	public int AddFaiCnt;
	public int UpdSucCnt;
	public int UpdFaiCnt;

	/// <summary>
	/// Row indexes of failed records. They are collected only in multi-thread mode, and only when
	/// CreateSublog is given an index.
	/// </summary>
	private IList<int> errRecordIndex;
	/// <summary>
	/// Pending sublog lines, written to the database by CreateSublog2. CreateLog resets it.
	/// </summary>
	private Collection sublogs;
	public clsADO ca;

	/// <summary>
	/// Stack of deleted log IDs in a 1-based VB Collection. Undo pops the newest; PurgeDeletedLog
	/// hands the whole list to clsADO.
	/// </summary>
	public Collection deletedLog = new Collection();
	private Collection deletedErrorFile = new Collection();

	internal void init()
	{
		// The connection must be open before any other method runs, since each of them reads or
		// writes through ca.
		try
		{
			ca = new clsADO();
			ca.init();
			ca.Connect();
		}
		catch (Exception e)
		{
			e.ErrorDealing();
		}
	}

	internal void init2(string pLogID, string pDatetime, string pUsername, string pCompany, string pServer, string pErrorFilePath, int pCUMMode)
	{
		try
		{
			logID = pLogID;
			dateTime = pDatetime;
			userName = pUsername;
			company = pCompany;
			server = pServer;
			errorFilePath = pErrorFilePath;
			CUMMode = pCUMMode;
		}
		catch (Exception e)
		{
			e.ErrorDealing();
		}
	}

	public void CloseLogs()
	{
		try
		{
			ca.CloseLog();
		}
		catch (Exception e)
		{
			e.ErrorDealing();
		}
	}
	public void CloseConnection()
	{
		try
		{
			ca.Disconnect();
		}
		catch (Exception e)
		{
			e.ErrorDealing();
		}
	}
	public string nextAvailableLogID()
	{
		int intLogIDNum;

		// If lastLog returns 41, the next ID is built from 42. This method has no try block, so a
		// lookup error reaches the caller.
		intLogIDNum = ca.lastLog() + 1;
		return (intLogIDNum.ToString().Format(C_LOG_FORMAT));
	}
	public string nextAvailableErrorID()
	{
		string temp = C_FILENAME_ERRORFILE;
		string searchText = "%1";
		int intLogIDNum;

		intLogIDNum = ca.lastLog() + 1;
		// Only the first %1 is replaced. For example, 42 gives "Run" + formatted 42 +
		// "_FailedRecords".
		return (Strings.Replace(temp, searchText, intLogIDNum.ToString().Format(C_LOG_FORMAT), 1, -1, CompareMethod.Binary));
	}
	public void CreateLog()
	{
		try
		{
			// AddNew followed by Update inserts the run's header row. The counts are filled in
			// later by UpdateLog.
			ca.rsOLog.AddNew();
			ca.rsOLog.Fields["logID"].Value = logID;
			ca.rsOLog.Fields["dateTime"].Value = dateTime;
			ca.rsOLog.Fields["userName"].Value = userName;
			ca.rsOLog.Fields["company"].Value = company;
			ca.rsOLog.Fields["server"].Value = server;
			ca.rsOLog.Fields["CUMMode"].Value = CUMMode;
			ca.rsOLog.Update();
			// Starts an empty buffer so lines from an earlier run are not written under this log
			// ID.
			sublogs = new Collection();
			if (ModMain.IsMultiThread)
			{
				errRecordIndex = new List<int>();
			}
		}
		catch (Exception e)
		{
			e.ErrorDealing();
		}
	}
	public void CreateSublog(string pLogID, string pMsg, bool pLdsf, string ObjectName = "", int nIndex = -1, bool bShowAdditionalInfo = false, string AdditionalInfo = "")
	{
		try
		{
			// An explicit object name takes precedence over the wizard's current object name. With
			// neither, the message is used unchanged.
			if (ObjectName != string.Empty)
			{
				pMsg = pMsg + ObjectName;
			}
			else if (!(frmWizard.DefInstance == null))
			{
				pMsg = pMsg + frmWizard.DefInstance.currentObjectName;
			}

			if (ModMain.IsMultiThread && bShowAdditionalInfo)
			{
				pMsg = pMsg + " " + AdditionalInfo;
			}

			// The flag character is the last character of the buffered line. CreateSublog2 strips
			// it, and in its success branch reads "0" as SFLoadFlag true.
			if (pLdsf)
			{
				pMsg = pMsg + "0";
			}
			else
			{
				pMsg = pMsg + "1";
			}
			
			// Allows sublogs to be added even if CreateLog was not called first.
			if (sublogs == null)
			{
				sublogs = new Collection();
			}
			sublogs.Add(pMsg);

			// Only failed records with a real index (not the -1 default) are tracked for
			// ErrorRecordIndex.
			if (ModMain.IsMultiThread && !pLdsf && nIndex != -1)
			{
				if (errRecordIndex == null)
				{
					errRecordIndex = new List<int>();
				}
				errRecordIndex.Add(nIndex);
			}
		}
		catch (Exception e)
		{
			e.ErrorDealing();
		}
	}

	/// <summary>
	/// When the commit flag is 0, every buffered line is stored as failed: its status ID is raised
	/// by one and its description replaced by the commit error. Any error stops the loop and is
	/// reported, leaving the lines written so far.
	/// </summary>
	public void CreateSublog2(ref string pLogID, ref bool pLdsf)
	{
		string[] Info = null;
		int i = 0;
		string TempStr = string.Empty;
		try
		{
			// Collection indexes start at 1, so the loop covers items 1 through Count.
			for (i = 1; i <= sublogs.Count; i++)
			{
				if (ModLoadSub.iCommitSucFlag == 0)
				{
					ca.rsLog1.AddNew();
					ca.rsLog1.Fields["SFLoadFlag"].Value = false;
					ca.rsLog1.Fields["logID"].Value = pLogID;
					TempStr = (string)sublogs[i];
					// Drops the trailing flag character before splitting. Fields are status
					// description, key field, then message.
					TempStr = Strings.Left(TempStr, Strings.Len(TempStr) - 1);
					Info = Strings.Split(TempStr, "\t", -1, CompareMethod.Binary);
					ca.rsLog1.Fields["keyField"].Value = Info[1];
					ca.rsLog1.Fields["description"].Value = ModLoadSub.iCommitErrMsg + " Transcation commit unsuccessfully.";
					ca.rsLog1.Fields["StatusId"].Value = Convert.ToDouble(SubLogStatusId(ref Info[0])) + 1;
					ca.rsLog1.Update();
				}
				else
				{
					ca.rsLog1.AddNew();

					TempStr = (string)sublogs[i];
					// A line such as "Add\tC001\t|Done0" is stored with SFLoadFlag true, key
					// "C001" and description "Done".
					if (Strings.Right(TempStr, 1) == "0")
					{
						ca.rsLog1.Fields["SFLoadFlag"].Value = true;
					}
					else
					{
						ca.rsLog1.Fields["SFLoadFlag"].Value = false;
					}

					TempStr = Strings.Left(TempStr, Strings.Len(TempStr) - 1);

					Info = Strings.Split(TempStr, "\t", -1, CompareMethod.Binary);

					ca.rsLog1.Fields["logID"].Value = pLogID;
					ca.rsLog1.Fields["StatusId"].Value = SubLogStatusId(ref Info[0]);
					ca.rsLog1.Fields["keyField"].Value = Info[1];

					//Remove the '|' character from the beginning of string
					if (Strings.Left(Info[2], 1) == "|")
					{
						Info[2] = Strings.Replace(Info[2], "|", "", 1, 1, CompareMethod.Binary);
					}

					ca.rsLog1.Fields["description"].Value = Info[2];
					ca.rsLog1.Update();
				}
			}

			// Refreshes so that later reads see the rows just added.
			ca.RefreshRecordset();
		}
		catch (Exception e)
		{
			e.ErrorDealing();
		}
	}
	public void UpdateLog(ref string pLogID, ref int pTotal, ref int pCSld, ref int pCFld, ref int pUSld, ref int pUFld, ref string pErrorfile)
	{
		try
		{
			// The counts are kept on this object as well as passed to updateLogCnt, so callers can
			// read them back without a query.
			TotalRecord = pTotal;
			AddSucCnt = pCSld;
			AddFaiCnt = pCFld;
			UpdSucCnt = pUSld;
			UpdFaiCnt = pUFld;
			ca.updateLogCnt(ref pLogID, ref pTotal, ref pCSld, ref pCFld, ref pUSld, ref pUFld, ref pErrorfile);
		}
		catch (Exception e)
		{
			e.ErrorDealing();
		}
	}

	public void moveLogToFirst()
	{
		try
		{
			// EOF and BOF are both true only on an empty recordset, where MoveFirst would fail. In
			// that case the call is skipped.
			if (!(ca.rsOLog.EOF & ca.rsOLog.BOF))
			{
				ca.rsOLog.MoveFirst();
			}
		}
		catch (Exception e)
		{
			e.ErrorDealing();
		}
	}

	public void moveSublogToFirst()
	{
		try
		{
			if (!(ca.rsLog1.EOF & ca.rsLog1.BOF))
			{
				ca.rsLog1.MoveFirst();
			}
		}
		catch (Exception e)
		{
			e.ErrorDealing();
		}
	}

	/// <summary>
	/// Cursor-style reader: returns false at EOF; otherwise it copies the current header row into
	/// the fields and advances. Call moveLogToFirst before the first call.
	/// </summary>
	public bool listLog()
	{
		bool listLog = false;

		try
		{
			if (ca.rsOLog.EOF)
			{
				listLog = false;
				return listLog;
			}
			logID = ca.rsOLog.Fields["logID"].Value.ToString();
			// delFlag is upper-cased so that callers can compare it in one casing.
			delFlag = ca.rsOLog.Fields["delFlag"].Value.ToString().ToUpper();
			dateTime = ca.rsOLog.Fields["dateTime"].Value.ToString();
			userName = ca.rsOLog.Fields["userName"].Value.ToString();
			company = ca.rsOLog.Fields["company"].Value.ToString();
			server = ca.rsOLog.Fields["server"].Value.ToString();
			CUMMode = (int) ca.rsOLog.Fields["CUMMode"].Value;
			errorFilePath = ca.rsOLog.Fields["errorFilePath"].Value.ToString();
			TotalRecord = (int) ca.rsOLog.Fields["TotalRecord"].Value;
			AddSucCnt = (int) ca.rsOLog.Fields["AddSucCnt"].Value;
			AddFaiCnt = (int) ca.rsOLog.Fields["AddFaiCnt"].Value;
			UpdSucCnt = (int) ca.rsOLog.Fields["UpdSucCnt"].Value;
			UpdFaiCnt = (int) ca.rsOLog.Fields["UpdFaiCnt"].Value;

			ca.rsOLog.MoveNext();
			listLog = true;
		}
		catch (Exception e)
		{
			e.ErrorDealing();
		}
		return listLog;
	}
	/// <summary>
	/// After FindAllWantedlog_Sublog, reads only the current row of each recordset and does not
	/// advance. It returns false if either recordset is at EOF.
	/// </summary>
	public bool ListDetailLog(ref string pLogID)
	{
		bool ListDetailLog = false;
		string TempStr;

		try
		{
			ca.FindAllWantedlog_Sublog(ref pLogID);
			if (ca.rsLog1.EOF || ca.rsOLog.EOF)
			{
				ListDetailLog = false;
				return ListDetailLog;
			}

			logID = ca.rsLog1.Fields["logID"].Value.ToString();
			dateTime = ca.rsOLog.Fields["dateTime"].Value.ToString();
			userName = ca.rsOLog.Fields["userName"].Value.ToString();
			company = ca.rsOLog.Fields["company"].Value.ToString();
			server = ca.rsOLog.Fields["server"].Value.ToString();
			CUMMode = (int) ca.rsOLog.Fields["CUMMode"].Value;
			errorFilePath = ca.rsOLog.Fields["errorFilePath"].Value.ToString();
			description = ca.rsLog1.Fields["description"].Value.ToString();
			TempStr = ca.rsLog1.Fields["StatusId"].Value.ToString();
			sublogStatus = SublogStatusDescription(ref TempStr);
			keyField = ca.rsLog1.Fields["keyField"].Value.ToString();
			AddSucCnt = (int) ca.rsOLog.Fields["AddSucCnt"].Value;
			AddFaiCnt = (int) ca.rsOLog.Fields["AddFaiCnt"].Value;
			UpdSucCnt = (int) ca.rsOLog.Fields["UpdSucCnt"].Value;
			UpdFaiCnt = (int) ca.rsOLog.Fields["UpdFaiCnt"].Value;

			ListDetailLog = true;
		}
		catch (Exception e)
		{
			e.ErrorDealing();
		}
		return ListDetailLog;
	}

	/// <summary>
	/// Returns the opposite of listLog: true means no row remained. Otherwise the current sublog
	/// row is copied into the fields and the cursor advances.
	/// </summary>
	public bool isEndofSublog()
	{
		bool isEndofSublog = false;
		string TempStr;

		try
		{
			if (ca.rsLog1.EOF)
			{
				isEndofSublog = true;
				return isEndofSublog;
			}

			isEndofSublog = false;
			logID = ca.rsLog1.Fields["logID"].Value.ToString();
			TempStr = ca.rsLog1.Fields["StatusId"].Value.ToString();
			sublogStatus = SublogStatusDescription(ref TempStr);
			SFLoadFlag = ca.rsLog1.Fields["SFLoadFlag"].Value.ToString();
			keyField = ca.rsLog1.Fields["keyField"].Value.ToString();

			description = ca.rsLog1.Fields["description"].Value.ToString();

			ca.rsLog1.MoveNext();
		}
		catch (Exception e)
		{
			// Clears the description so a failed read does not leave the previous row's text in
			// place.
			description = null;
			e.ErrorDealing();
		}
		return isEndofSublog;
	}

	private string SublogStatusDescription(ref string pStatID)
	{
		string SublogStatusDescription = null;

		try
		{
			// The status description becomes a resource key, for example "Added" looks up
			// "strAdded". It returns null if the lookup throws.
			SublogStatusDescription = Resources.ResourceManager.GetString("str" + ca.FindDescriptionFromStatusID(ref pStatID));
		}
		catch (Exception e)
		{
			e.ErrorDealing();
		}

		return SublogStatusDescription;
	}

	private string SubLogStatusId(ref string pDesc)
	{
		string SubLogStatusId = null;

		try
		{
			// Converts a status description back to its ID. This is used by CreateSublog2 on the
			// first tab-separated field.
			SubLogStatusId = ca.FindStatusIDfromDescription(ref pDesc);
		}
		catch (Exception e)
		{
			e.ErrorDealing();
		}

		return SubLogStatusId;
	}

	public string SublogModeDescription(ref string pModeID)
	{
		string SublogModeDescription = null;

		try
		{
			SublogModeDescription = Resources.ResourceManager.GetString("str" + ca.FindDescriptionFromModeID(ref pModeID));
		}
		catch (Exception e)
		{
			e.ErrorDealing();
		}

		return SublogModeDescription;

	}

	public void Delete(ref string pLogID)
	{
		try
		{
			ca.deleteLog(ref pLogID);
			deletedLog.Add(pLogID);
		}
		catch (Exception e)
		{
			e.ErrorDealing();
		}
	}

	public void Undo()
	{
		try
		{
			// Takes the most recently deleted ID (last item of the 1-based collection). An empty
			// collection makes this index fail, and the error goes to ErrorDealing.
			string vTemp = (string)deletedLog[deletedLog.Count];
			ca.undoDeletedLog(ref vTemp);
			deletedLog.Remove(deletedLog.Count);
		}
		catch (Exception e)
		{
			e.ErrorDealing();
		}
	}

	public void PurgeDeletedLog()
	{
		try
		{
			// After purging, the list is released. Deletions recorded before the purge can no
			// longer be undone here.
			ca.cleanDeletedLog(ref deletedLog);
			deletedLog = null;
		}
		catch (Exception e)
		{
			e.ErrorDealing();
		}
	}

	public void Refresh()
	{
		try
		{
			ca.RefreshRecordset();
		}
		catch (Exception e)
		{
			e.ErrorDealing();
		}
	}

	public string SublogDescription(ref string pLogID)
	{
		string SublogDescription = null;

		try
		{
			SublogDescription = ca.FindSublogDescription(ref pLogID);
		}
		catch (Exception e)
		{
			e.ErrorDealing();
		}

		return SublogDescription;
	}

	/// <summary>
	/// Null until CreateLog runs in multi-thread mode or a qualifying failure is logged.
	/// </summary>
	public IList<int> ErrorRecordIndex {
		get { return errRecordIndex; }
	}
}
}
