namespace WellaZa
{
	public partial class _c1f5_
	{
		protected void OnAbortSuccs()
		{
			if (Hidden)
				return;
			// Abort reaches every visible child; handled has no effect here.
			foreach (_c1f5_ obj in Successors)
			{
				if (obj.Hidden)
					continue;
				obj._f3991_();
			}
		}
		public virtual void _f3991_()
		{
			OnAbortSuccs();
		}
	}
}
