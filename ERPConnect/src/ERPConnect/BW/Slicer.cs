/*
 * Pairs a Dimension with a SlicerType.
 */
using System.Drawing.Design;
using System;
using Support;

namespace ERPConnect.BW
{
    /// <summary>
	/// 
	/// </summary>
	public class Slicer
	{		
		// Member variables
		private Dimension FDimension = null;
		/// <summary>
		/// New slicers start as SingleMember unless Type is set.
		/// </summary>
		private SlicerType FType = SlicerType.SingleMember;

		// Properties
		/// <summary>
		/// 
		/// </summary>
		public Dimension Dimension
		{
			get{return FDimension;}
			set{FDimension =value;}
		}


		/// <summary>
		/// 
		/// </summary>
		public SlicerType Type
		{
			get{return FType;}
			set{FType =value;}
		}
	
		// Constructors
		/// <summary>
		/// 
		/// </summary>
		public Slicer(Dimension Dimension)
		{
			this.Dimension = Dimension;
		}
	}
}
