/*
 * Describes a selectable implementation project whose name and description are set within this
 * assembly.
 */
namespace PackagerLogic
{
	public class ImplementationProjectItem
	{
		internal string m_name;
		internal string m_desc;
		public string Name {
			get { return m_name; }
		}
		public string Desc {
			get { return m_desc; }
		}
		/// <summary>
		/// Items start selected.
		/// </summary>
		internal bool m_selected = true;
		public bool Selected {
			get { return m_selected; }
			set { m_selected = value; }
		}
		public bool Enabled {
			get { return true; }
		}
	}
}
