/*
 * Measures elapsed milliseconds with the winmm multimedia timer. Construction records the timer
 * device's minimum and maximum period and a start tick. Elapsed subtracts that start from the
 * current tick, and Reset_Renamed moves the start to now.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.InteropServices;

namespace DTW
{
	internal class clsStopWatch
	{
		
		[DllImport("winmm.dll", EntryPoint="timeGetTime", ExactSpelling=true, CharSet=CharSet.Ansi, SetLastError=true)]
		private static extern int timeGetTime();
		
		[DllImport("winmm.dll", EntryPoint="timeGetDevCaps", ExactSpelling=true, CharSet=CharSet.Ansi, SetLastError=true)]
		private static extern int timeGetDevCaps(ref clsStopWatch.TIMECAPS lpTimeCaps, int uSize);
		
		private void Class_Initialize_Renamed()
		{
			clsStopWatch.TIMECAPS timeCaps = default(clsStopWatch.TIMECAPS);
			clsStopWatch.timeGetDevCaps(ref timeCaps, Strings.Len(timeCaps));
			this.m_PeriodMin = timeCaps.wPeriodMin;
			this.m_PeriodMax = timeCaps.wPeriodMax;
			this.m_StartTime = clsStopWatch.timeGetTime();
		}
		
		public clsStopWatch()
		{
			this.Class_Initialize_Renamed();
		}
		
		public int Elapsed
		{
			get
			{
				// Unchecked int subtraction survives the tick counter wrapping. For example, a
				// start of int.MaxValue-9 and a current tick of int.MinValue+10 give 20.
				return clsStopWatch.timeGetTime() - this.m_StartTime;
			}
		}
		
		public int MinimumResolution
		{
			get
			{
				return this.m_PeriodMin;
			}
		}
		
		public int MaximumResolution
		{
			get
			{
				return this.m_PeriodMax;
			}
		}
		
		public void Reset_Renamed()
		{
			this.m_StartTime = clsStopWatch.timeGetTime();
		}
		
		private int m_StartTime;
		
		private int m_PeriodMin;
		
		private int m_PeriodMax;
		
		/// <summary>
		/// Two 32-bit fields in this order, matching the native layout that timeGetDevCaps fills.
		/// </summary>
		private struct TIMECAPS
		{
			
			public int wPeriodMin;
			
			public int wPeriodMax;
		}
	}
}
