/*
 * Manages saved mapping rules through a clsADO connection: a header row per rule in rsOsmp and
 * numbered content rows in rsSmp1. Call init before anything else, because every method uses ad.
 * listRules reads rules in turn after moveMapToFirst, and openRule returns a rule's content lines.
 * The create, overwrite and delete methods change both recordsets, and deleted names are kept in a
 * stack so that they can be undone or purged.
 */
using Microsoft.VisualBasic;
using System;

namespace DTW {

internal class clsMapTemplates
{
	public clsADO ad;

	public string object_Renamed;
	public string mapName;
	public string desc;
	public string owner;
	public string createdOn;
	public string lastChangedBy;
	public string lastChangedOn;
	public bool delFlag;

	/// <summary>
	/// Names of map rules deleted since the last purge, newest last, in a 1-based Collection.
	/// </summary>
	private Collection deletedFile = new Collection();

	internal void init()
	{
		ad = new clsADO();
		ad.init();
		ad.connectMap();
	}

	public void Clos()
	{
		ad.CloseMap();
	}

	public int countOfDeletedRule
	{
		get { return deletedFile.Count; }
	}
	/// <summary>
	/// Rewinds and scans rsOsmp for an exact, case-sensitive name match, returning its zero-based
	/// position. The cursor is left on the match, or at EOF when nothing matches. A miss also
	/// returns 0, the same as a match on the first row.
	/// </summary>
	public int locationOfFile(ref string mapName)
	{
		int locationOfFile = 0;
		int n = 0;
		moveMapToFirst();

		while (ad.rsOsmp.EOF == false)
		{
			if (string.Equals(mapName, (string) ad.rsOsmp.Fields["mapname"].Value))
			{
				locationOfFile = n;
				return locationOfFile;
			}
			ad.rsOsmp.MoveNext();
			n++;
		}
		return locationOfFile;
	}

	public void mapRulesFiltered(ref SAPbobsCOM.BoObjectTypes bo)
	{
		ad.FilterMapRules(ref bo);
	}

	/// <summary>
	/// Cursor-style reader: copies the current rule into the public fields and advances. It returns
	/// false at EOF.
	/// </summary>
	public bool listRules()
	{
		bool listRules = false;

		try
		{
			if (ad.rsOsmp.EOF)
			{
				listRules = false;
				return listRules;
			}
			object_Renamed = (string)ad.rsOsmp.Fields["object"].Value;
			mapName = (string)ad.rsOsmp.Fields["mapName"].Value;
			desc = (string)ad.rsOsmp.Fields["description"].Value;
			owner = (string)ad.rsOsmp.Fields["owner"].Value;
			// These three columns use "as string", so a null or non-string value gives null rather
			// than throwing.
			createdOn = ad.rsOsmp.Fields["createdOn"].Value as string;
			lastChangedBy = ad.rsOsmp.Fields["lastChangedBy"].Value as string;
			lastChangedOn = ad.rsOsmp.Fields["lastChangedOn"].Value as string;
			delFlag = (bool)ad.rsOsmp.Fields["delFlag"].Value;

			ad.rsOsmp.MoveNext();
			listRules = true;
			return listRules;
		}
		catch (Exception e)
		{
			e.ErrorDealing();
			return listRules;
		}
	}

	public Collection openRule(string file)
	{
		Collection openRule = null;
		string headerLine = null;
		Collection tempCol = new Collection();

		try
		{
			// FindMapName selects the rule's content rows in rsSmp1. They are then read until EOF,
			// and the filter is cleared afterwards.
			ad.FindMapName(file);
			while (ad.rsSmp1.EOF == false)
			{
				headerLine = ClassExtension.DTWObjToString(ad.rsSmp1.Fields["StructureContent"].Value);
				tempCol.Add(headerLine);
				ad.rsSmp1.MoveNext();
			}
			openRule = tempCol;
			ad.rsSmp1.Filter = ADODB.FilterGroupEnum.adFilterNone;

			return openRule;
		}
		catch (Exception e)
		{
			e.ErrorDealing();
			if (Information.Err().Number == 94)
			{
				headerLine = null;
			}
			return openRule;
		}
	}

	public void purgeDeletedFiles()
	{
		ad.cleanDeletedMapRule(ref deletedFile);
		deletedFile = null;
	}
	public bool undoDeleteRule()
	{
		bool undoDeleteRule = false;
		string undoFile = null;

		if (deletedFile.Count > 0)
		{
			undoFile = (string)deletedFile[deletedFile.Count];
			deletedFile.Remove(deletedFile.Count);
			ad.undoDeletedMapName(ref undoFile);
			undoDeleteRule = true;
		}
		else
		{
			undoDeleteRule = false;
		}
		return undoDeleteRule;
	}

	public void moveMapToFirst()
	{
		// Skips MoveFirst on an empty recordset, where EOF and BOF are both true.
		if (!(ad.rsOsmp.EOF & ad.rsOsmp.BOF))
		{
			ad.rsOsmp.MoveFirst();
		}
	}

	public bool createMapRule(string pObject, string pMapName, string pDesc, string pOwner, string pCreatedOn, object pHeaderline, object[] pItemDataArray)
	{
		bool createMapRule = false;
		int count = 0;

		try
		{
			ad.rsOsmp.AddNew();
			ad.rsOsmp.Fields["object"].Value = pObject;
			ad.rsOsmp.Fields["mapName"].Value = pMapName;
			ad.rsOsmp.Fields["description"].Value = pDesc;
			ad.rsOsmp.Fields["owner"].Value = pOwner;
			ad.rsOsmp.Fields["createdOn"].Value = pCreatedOn;
			ad.rsOsmp.Fields["delFlag"].Value = false;
			ad.rsOsmp.Update();

			count = 1;
			// Content rows start at index 1, so element 0 of pItemDataArray is not stored. Each
			// element's string array is joined with commas, and StructureID numbers the rows 1, 2,
			// and so on.
			while (count <= Information.UBound((Array) pItemDataArray, 1))
			{
				ad.rsSmp1.AddNew();
				ad.rsSmp1.Fields["object"].Value = pObject;
				ad.rsSmp1.Fields["mapName"].Value = pMapName;
				ad.rsSmp1.Fields["StructureID"].Value = count;
				ad.rsSmp1.Fields["StructureContent"].Value = Strings.Join((string[])pItemDataArray[count], ",");
				count++;
			}
			ad.rsSmp1.Update();
			return createMapRule;
		}
		catch (Exception e)
		{
			e.ErrorDealing();
			return createMapRule;
		}
	}
	/// <summary>
	/// Returns 1 when an active rule has this name, 2 when the name is among deleted-but-unpurged
	/// rules (compared case-insensitively), and 0 otherwise.
	/// </summary>
	public int compareFiles(string file)
	{
		int compareFiles = 0;
		int n = 0;

		if (ad.FindMapName(file))
		{
			compareFiles = 1;
			return compareFiles;
		}

		for (n = 1; n <= deletedFile.Count; n++)
		{
			if (Strings.LCase(file) == Strings.LCase((string)deletedFile[n]))
			{
				compareFiles = 2;
				return compareFiles;
			}
		}

		compareFiles = 0;
		return compareFiles;
	}

	public bool OverwriteMapRule(string pDesc, string pLastChangedBy, string pLastChangedOn, object pHeaderline, object[] pItemDataArray)
	{
		bool OverwriteMapRule = false;

		try
		{
			// Writes into whichever rsOsmp and rsSmp1 rows are current, so the caller must
			// position both recordsets on the target rule first.
			ad.rsOsmp.Fields["description"].Value = pDesc;
			ad.rsOsmp.Fields["lastChangedBy"].Value = pLastChangedBy;
			ad.rsOsmp.Fields["lastChangedOn"].Value = pLastChangedOn;
			ad.rsOsmp.Update();

			ad.rsSmp1.Fields["StructureContent"].Value = Strings.Join((string[])pHeaderline, ",");
			ad.rsSmp1.Update();
			ad.rsSmp1.Filter = ADODB.FilterGroupEnum.adFilterNone;
			return OverwriteMapRule;
		}
		catch (Exception e)
		{
			e.ErrorDealing();
			return OverwriteMapRule;
		}
	}

	public void deleteMapRule(string file)
	{
		// The name is pushed onto deletedFile so undoDeleteRule can restore it until
		// purgeDeletedFiles runs.
		ad.deleteMapName(file);
		deletedFile.Add(file);
	}
}
}
