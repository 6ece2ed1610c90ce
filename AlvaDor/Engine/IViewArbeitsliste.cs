/*
 * Disposable work-list view that finishes an object with two status values.
 */
using System;
using LorleVel;
using static LorleVel.UnitTypeDefs;

namespace AlvaDor.Engine
{
	public interface IViewArbeitsliste : IViewBase, IDisposable
	{
		void FinishObjekt(ObjektStatus bearbStatus, LoadNextObjektStatus nextStatus);
	}
}
