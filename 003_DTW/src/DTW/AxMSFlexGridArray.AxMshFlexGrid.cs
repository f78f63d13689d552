/*
 * Keeps DataGridView controls in a list addressed by a short index and offers an extender-provided
 * Index property for them, so a form can treat several grids as one indexed array. SetIndex places
 * a grid in a slot and grows the list as needed, and the indexer reads slots back.
 */
using Microsoft.VisualBasic.Compatibility.VB6;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DTW
{
	[ProvideProperty("Index", typeof(DataGridView))]
	public class AxMSFlexGridArray : BaseOcxArray, IExtenderProvider
	{
		public delegate void ClickEventEventHandler(object sender, EventArgs e);
		
		public delegate void ScrollEventHandler(object sender, EventArgs e);
		
		public AxMSFlexGridArray()
		{
		}
		
		public AxMSFlexGridArray(IContainer Container) : base(Container)
		{
		}
		
		public event ClickEventEventHandler ClickEvent;
		
		public event ScrollEventHandler Scroll;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool CanExtend(object target)
		{
			return target is DataGridView && base.BaseCanExtend(target);
		}
		
		protected override System.Type GetControlInstanceType()
		{
			return typeof(DataGridView);
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetIndex(DataGridView o, short Index)
		{
			// If the grid is already in the list, its old slot is set to null so the grid sits in
			// one slot only.
			int existing = this.controlList.IndexOf(o);
			if (existing >= 0)
			{
				this.controlList[existing] = null;
			}
			// Pads with nulls. For example, Index 3 on an empty list adds four entries and leaves
			// slots 0 to 2 null. A negative Index makes the assignment below throw.
			while (this.controlList.Count <= Index)
			{
				this.controlList.Add(null);
			}
			this.controlList[(int)Index] = o;
		}
		
		public DataGridView this[short Index]
		{
			get
			{
				// A padded slot returns null, and an index at or past Count throws.
				return this.controlList[(int)Index];
			}
		}
		
		public List<DataGridView> controlList = new List<DataGridView>();
	}
}
