/*
 * Passes an abort down the object tree, skipping hidden objects and everything beneath them.
 */
namespace WellaZa
{
	public partial class GraphicObject
	{
		protected void OnAbortSuccs()
		{
			if (Hidden)
				return;
			foreach (GraphicObject obj in Successors)
			{
				if (obj.Hidden)
					continue;
				obj.Abort();
			}
		}
		public virtual void Abort()
		{
			OnAbortSuccs();
		}
	}
}
