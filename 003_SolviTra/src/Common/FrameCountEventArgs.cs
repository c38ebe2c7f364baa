/*
 * Carries parallel arrays that pair each phase with a count; the constructor throws
 * ArgumentOutOfRangeException when their lengths differ.
 */
using System;

namespace SolviTra
{
	public class FrameCountEventArgs : EventArgs
	{
		#region Fields (2) 

		public Phases[] Phases;
		public int[] Counts;

		#endregion Fields 

		#region Constructors (1) 

		public FrameCountEventArgs(Phases[] phases, int[] counts)
		{
			if (phases.Length != counts.Length)
			{
				throw new ArgumentOutOfRangeException();
			}
			
			this.Phases = phases;
			this.Counts = counts;
		}

		#endregion Constructors 
	}
}
