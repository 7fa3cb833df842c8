/*
 * Defines the named input actions for a player as an InControl PlayerActionSet. The constructor
 * creates each button action by name, then builds the Move, MoveX and MoveY axes from the four
 * directional actions. No bindings are added here, so callers must add them; reverseBehavior does
 * this for the actions it uses. The axes have no bindings of their own and only read the
 * directional actions.
 */
using UnityEngine;
using InControl;



	public class MyCharacterActions : PlayerActionSet
	{
		public PlayerAction Left;
		public PlayerAction Right;
		public PlayerAction Forwards;
		public PlayerAction Backwards;

		public PlayerAction SloMo;

		public PlayerAction PiggyBack;

		public PlayerAction dogMenu;

		public PlayerAction Bow;

		public PlayerAction ActionBtn;

		public PlayerAction Zoom;


		public PlayerAction Switch;

		public PlayerAction PetHorse;


		public PlayerAction RunWalk;



		public PlayerAction AimLocked;


		public PlayerAction FireAttack;

		public PlayerAction Markers;



		public PlayerAction LookDown;

		public PlayerAction Pause;

		public PlayerAction ShowHud;







		public PlayerTwoAxisAction Move;


		public PlayerOneAxisAction MoveX;
		public PlayerOneAxisAction MoveY;



	public PlayerAction FastForward;

	public PlayerAction Rewind;


	public PlayerAction camLeft;
	public PlayerAction camRight;

	public PlayerAction camX;
	public PlayerAction camY;



		public MyCharacterActions()
		{
		
			Left = CreatePlayerAction( "Move Left" );
			Right = CreatePlayerAction( "Move Right" );
			Forwards = CreatePlayerAction( "Move Forwards" );
			Backwards = CreatePlayerAction( "Move Backwards" );






		SloMo = CreatePlayerAction( "SloMo" );

		PiggyBack = CreatePlayerAction( "PiggyBack" );


		dogMenu = CreatePlayerAction( "dogMenu" );

		Bow = CreatePlayerAction( "Bow" );


		Zoom = CreatePlayerAction( "Zoom" );

		Switch = CreatePlayerAction( "Switch" );


		ActionBtn = CreatePlayerAction( "ActionBtn" );

		PetHorse = CreatePlayerAction( "PetHorse" );

 
		RunWalk = CreatePlayerAction( "RunWalk" );

		AimLocked = CreatePlayerAction( "AimLocked" );

		FireAttack = CreatePlayerAction( "FireAttack" );


		Markers = CreatePlayerAction( "Markers" );


		LookDown = CreatePlayerAction( "LookDown" );

		Pause = CreatePlayerAction( "Pause" );


		ShowHud = CreatePlayerAction( "ShowHud" );




		Rewind = CreatePlayerAction( "Rewind" );
		FastForward = CreatePlayerAction( "FastForward" );



	
			// The negative action comes first in each pair, so Left reads -1 and Right +1 on x,
			// and Backwards -1 and Forwards +1 on y. MoveX and MoveY expose the same two
			// directions as separate axes.
			Move = CreateTwoAxisPlayerAction( Left, Right, Backwards, Forwards );
			MoveX = CreateOneAxisPlayerAction( Left, Right );
			MoveY = CreateOneAxisPlayerAction( Backwards, Forwards );



		// camX and camY are made as plain actions, not as axis pairs like Move.
		camLeft = CreatePlayerAction( "camLeft" );
		camRight = CreatePlayerAction( "camRight" );
		camX = CreatePlayerAction( "camX" );
		camY = CreatePlayerAction( "camY" );





	
		}
	}
