/*
 * Builds templates for the checked entries in the object tree and writes them under the folder
 * shown in the path label. The path gets a trailing backslash. When it is the startup
 * Templates\Templates folder, generation uses type 1. Otherwise a company-name subfolder is
 * appended and type 0 is used. A flag records whether anything was generated, which decides the
 * final message.
 */
using DTW;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace DTW {

public partial class frmUDF : System.Windows.Forms.Form
{
	private void cmdGenerateTemplate_Click(object eventSender, System.EventArgs eventArgs)
	{
		int i = 0;
		string sBo = null;

		string sPath = null;

		int itype = 0;

		int bToGenerate = 0;
		itype = 1;
		this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
		if (Strings.Right(lblFolderPath.Text, 1) == "\\")
		{
			sPath = lblFolderPath.Text;
		}
		else
		{
			sPath = lblFolderPath.Text + "\\";
		}

		// Overwritten below by the root-node count, which is what the loop advances through.
		pbrGenerating.Maximum = tvwObjectStructure.Nodes.Count;
		pbrGenerating.Minimum = 0;
		pbrGenerating.Visible = true;
		if (sPath == System.Windows.Forms.Application.StartupPath + "\\Templates\\Templates\\")
		{
			itype = 1;
		}
		else
		{
			sPath = sPath + ClassExtension.GetCompanyName(ModMain.vCmp.CompanyName) + "\\";
			itype = 0;
		}

		bToGenerate = 0;
		System.Collections.Generic.List<System.Windows.Forms.TreeNode> rootNodes = ClassExtension.GetAllRootNode(tvwObjectStructure);
		pbrGenerating.Maximum = rootNodes.Count;
		for (i = 0; i < rootNodes.Count; i++)
		{
			SetProgressValue(i, rootNodes.Count, 0);
			// Only checked roots with no child nodes are generated; checked roots that have
			// children are skipped.
			if (rootNodes[i].Checked && rootNodes[i].GetNodeCount(false) == 0)
			{
				sBo = GetBoStr(rootNodes[i].Text, rootNodes[i].Name);

				bToGenerate = 1;
				GenerateUDFTemplate(rootNodes[i], sPath, sBo, itype);
			}
		}

		pbrGenerating.Visible = false;
		if (bToGenerate == 1)
		{
			ClassExtension.ErrorDealing("Templates generated successfully.");
			bToGenerate = 0;
		}
		else
		{
			ClassExtension.ErrorDealing("You have to choose one object at least.");
		}

		this.Cursor = System.Windows.Forms.Cursors.Default;
	}

	private void frmUDF_FormClosed(object eventSender, System.Windows.Forms.FormClosedEventArgs eventArgs)
	{
		// Sets a shared category value on close.
		modAPImetaMaintain.iTemplateCategory = 4;
	}
}
}
