using System;
using LorleVel;
using LorleVel.UnitTypeDefs;

namespace AlvaDor.Engine
{
	public interface IViewArbeitsliste : IViewBase, IDisposable
	{
		void FinishObjekt(ObjektStatus bearbStatus, LoadNextObjektStatus nextStatus);
	}
}
