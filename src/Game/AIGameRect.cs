/*
 * Value pair holding a GameRect and a RoleState, filled by either of two constructors.
 */
namespace Game
{
	public struct AIGameRect
	{
		public GameRect rc;

		public RoleState roleState;

		public AIGameRect(GameRect rc1, RoleState roleState1)
		{
			rc = rc1;
			roleState = roleState1;
		}

		public AIGameRect(GameRect rc1, GameRect realrc1, RoleState roleState1)
		{
			rc = rc1;
			roleState = roleState1;
		}
	}
}
