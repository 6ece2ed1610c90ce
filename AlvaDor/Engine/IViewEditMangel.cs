/*
 * Disposable edit view that can open a selection.
 */
using System;
using LorleVel;

namespace AlvaDor.Engine
{
	public interface IViewEditMangel : IViewBase, IDisposable
	{
        void OpenAuswahl();
	}
}
