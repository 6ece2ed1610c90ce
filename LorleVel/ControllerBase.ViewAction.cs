namespace LorleVel
{
	public partial class ControllerBase
	{
		// Aktion aus einer View: die Knöpfe einer View (viewId) rufen die Ansicht oder Aktion actionId auf
		public bool HandleAction(int viewId, int actionId, object actionParam)
		{
			// The result does not depend on viewId; every view's action goes to
			// HandleAction(actionId, actionParam).
			return HandleAction(actionId, actionParam);
		}
	}
}
