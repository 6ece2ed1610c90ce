/*
 * Disposable edit view that takes a previous appointment date.
 */
using System;
using LorleVel;

namespace AlvaDor.Engine
{
	public interface IViewEditEvidenz : IViewBase, IDisposable
	{
		void SetTerminBisher(DateTime dt);
	}
}
