/*
 * Records a database's name, state, encryption and access flags, and derives from them whether it
 * can be packaged.
 */
namespace PackagerLogic
{
	public class ISVDB
	{
		private string m_strDBName;
		private int m_State;
		private bool m_IsEncrypted;
		private bool m_HasAccess;

		public string DBName
		{
			get { return m_strDBName; }
			set { m_strDBName = value; }
		}

		public int State
		{
			get { return m_State; }
			set { m_State = value; }
		}

		public bool IsEncrypted
		{
			get { return m_IsEncrypted; }
			set { m_IsEncrypted = value; }
		}

		public bool HasAccess
		{
			get { return m_HasAccess; }
			set { m_HasAccess = value; }
		}

		public bool IsPackagable
		{
			get 
			{
				// Packaging requires state 0, no encryption and granted access; failing any one of
				// them excludes the database.
				return this.State == 0 && !this.IsEncrypted && this.HasAccess;
			}
		}

		public ISVDB()
		{
		}
	}
}
