/*
 * Plain holder for a column's identity settings: name, seed, increment and the not-for-replication
 * flag.
 */
namespace SQLScriptGenerator
{
	public class DB_Identity
	{
		private string m_strName;
		private long m_nSeed;
		/// <summary>
		/// The increment starts at 1 while the seed starts at 0.
		/// </summary>
		private int m_nIncrease = 1;

		//not for replication
		private bool m_bNotForReplicate;

		public string Name
		{
			get { return m_strName; }
			set { m_strName = value; }
		}
		public long Seed
		{
			get { return m_nSeed; }
			set { m_nSeed = value; }
		}
		public int Increase
		{
			get { return m_nIncrease; }
			set { m_nIncrease = value; }
		}
		public bool NotForReplicate
		{
			get
			{
				return m_bNotForReplicate;
			}
			set
			{
				m_bNotForReplicate = value;
			}
		}
	}
}
