/*
 * Disposable time-edit view, primed with an object record, returning from/to times by reference.
 */
using System;
using LorleVel;
using QuaneNo.Records;

namespace AlvaDor.Engine
{
	public interface IViewEditUhrzeit : IViewBase, IDisposable
	{
		void PrepareRecord(RecordObjekt rec);
        void GetNewTime(ref short? vonZeit, ref short? bisZeit);
	}
}
