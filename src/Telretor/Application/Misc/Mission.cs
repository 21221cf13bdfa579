/*
 * Tracks one numbered mission's goal and progress and keeps it in Storage under keys built from
 * "missions.{index}". The constructor calls Load, which either generates a random goal (when the
 * marker key reads 0) and saves it, or reads every stored field back. Currency, score and game
 * events reach Progress only when they match the mission's kind. Progress adds to values.current
 * and switches to COMPLETE once start plus current reaches the target, which notifies the
 * environment and commits. OnFinish counts plays after a game and queues follow-up callbacks
 * through the controller.
 */
namespace Telretor.Application.Misc
{
	public class Mission 
	{
		public Mission.Behaviour behaviour;
		public Mission.Values values;
		public Mission.State state;
		public Mission.Kind kind;
		public int index;
		public int spareA;
		public int spareB;
		/// <summary>
		/// Set when a GAMES-behaviour mission uses up its play allowance; OnFinishNormal then calls
		/// Reset, and GetDescription shows the full goal.
		/// </summary>
		public bool restart;
		public Controller controller;
		public virtual int GetIndex()
		{
			return index;
		}
		protected virtual void OnNormal()
		{
		}
		public virtual void OnPromotion()
		{
		}
		/// <summary>
		/// Load runs inside the constructor, so controller and index are assigned first; index
		/// selects every storage key.
		/// </summary>
		public Mission(Controller controller, int index)
		{
			this.controller = controller;
			this.index = index;
			Load();
		}
		public virtual void OnMenu()
		{
		}
		public virtual void OnBoost(int amount)
		{
		}
		/// <summary>
		/// Creates a goal only when the marker key for this index reads 0, then returns true so
		/// Load saves it; otherwise it returns false and Load reads the stored fields.
		/// </summary>
		protected virtual bool Generate()
		{
			if (Storage.GetInt(string.Format("missions.{0}", index)) == 0)
			{
				bool retry = true;
				Mission.State newState = Mission.State.NORMAL;
				int kindValue = Math.Random(1, 3);
				// Rerolls until kindValue differs from the stored kinds of missions index-1 and
				// index-2, so a mission's kind differs from both of its two predecessors.
				while (retry)
				{
					retry = false;
					newState = Mission.State.NORMAL;
					kindValue = Math.Random(1, 3);
					if (Storage.GetInt(string.Format("missions.{0}.type", index - 2)) == kindValue)
					{
						retry = true;
					}
					if (Storage.GetInt(string.Format("missions.{0}.type", index - 1)) == kindValue)
					{
						retry = true;
					}
				}
				Mission.Behaviour newBehaviour = Mission.Behaviour.NONE;
				// The reward is a multiple of 10; for example, a roll of 5 gives 50.
				int currency = Math.Random(3, 8) * 10;
				int games = 0;
				int complete = 0;
				switch ((Mission.Kind)kindValue)
				{
				case Mission.Kind.GAMES:
				{
					newBehaviour = Mission.Behaviour.PROGRESSIVE;
					// From index 7 on, the game count is random; before index 7 the target is 2
					// games.
					complete = index >= 7 ? Math.Random(3, 7) : 2;
					break;
				}
				case Mission.Kind.CURRENCY:
				{
					// Before index 7 the progressive form is forced; from 7 on, it is a 50% chance
					// between a progressive goal and a goal limited to a number of games.
					if (index < 7 || Math.Probably(50d))
					{
						newBehaviour = Mission.Behaviour.PROGRESSIVE;
						complete = (index >= 7 ? Math.Random(1, 20) : Math.Random(1, 2)) * 10;
					}
					else
					{
						newBehaviour = Mission.Behaviour.GAMES;
						games = Math.Random(1, 5);
						// The target scales with the allowance: games 3 and a roll of 4 give 4 * 5
						// * 3 = 60 gems.
						complete = Math.Random(1, 5) * 5 * games;
					}
					break;
				}
				case Mission.Kind.SCORE:
				{
					if (index < 7 || Math.Probably(50d))
					{
						newBehaviour = Mission.Behaviour.PROGRESSIVE;
						complete = (index >= 7 ? Math.Random(2, 50) : Math.Random(1, 2)) * 1000;
					}
					else
					{
						newBehaviour = Mission.Behaviour.GAMES;
						games = Math.Random(1, 5);
						// For example, games 2 and a roll of 5 give 5 * 1000 * 2 = 10000 points.
						complete = Math.Random(2, 8) * 1000 * games;
					}
					break;
				}
				}
				// Only the goal fields and state are set here; start, plays and attempts keep
				// their current values.
				behaviour = newBehaviour;
				state = newState;
				kind = (Mission.Kind)kindValue;
				values.complete = complete;
				values.games = games;
				values.currency = currency;
				return true;
			}
			return false;
		}
		private void OnFinishComplete()
		{
			Commit();
		}
		public virtual void OnMore()
		{
		}
		protected virtual void Load()
		{
			if (!Generate())
			{
				// restart is not stored, so a loaded mission does not begin in the restart phase.
				restart = false;
				behaviour = (Mission.Behaviour)Storage.GetInt(string.Format("missions.{0}.behaviour", index));
				state = (Mission.State)Storage.GetInt(string.Format("missions.{0}.state", index));
				kind = (Mission.Kind)Storage.GetInt(string.Format("missions.{0}.type", index));
				values.complete = Storage.GetInt(string.Format("missions.{0}.values.complete", index));
				values.start = Storage.GetInt(string.Format("missions.{0}.values.start", index));
				values.games = Storage.GetInt(string.Format("missions.{0}.values.games", index));
				values.plays = Storage.GetInt(string.Format("missions.{0}.values.plays", index));
				values.attempts = Storage.GetInt(string.Format("missions.{0}.values.attempts", index));
				values.currency = Storage.GetInt(string.Format("missions.{0}.values.currency", index));
			}
			else
			{
				Save();
			}
		}
		/// <summary>
		/// Reached from SetState on entering COMPLETE; it notifies the environment, then commits
		/// the progress.
		/// </summary>
		protected virtual void Complete()
		{
			controller.environment.OnMissionComplete();
			Commit();
		}
		/// <summary>
		/// Runs from the sequence queued by OnFinish and either starts the same goal over or
		/// commits the progress.
		/// </summary>
		private void OnFinishNormal()
		{
			if (restart)
			{
				Reset();
			}
			else
			{
				Commit();
			}
		}
		/// <summary>
		/// Builds the display text from kind and behaviour. left is games minus plays, so 3 games
		/// with 1 played shows "(2 GAMES LEFT)". Unmatched combinations return an empty string.
		/// </summary>
		public virtual string GetDescription()
		{
			int complete = values.complete;
			int games = values.games;
			int left = values.games - values.plays;
			switch (kind)
			{
			case Mission.Kind.GAMES:
			{
				return string.Format("PLAY {0} GAMES", complete);
			}
			case Mission.Kind.CURRENCY:
			{
				switch (behaviour)
				{
				case Mission.Behaviour.GAMES:
				{
					// The full goal is shown before the first play, after completion, or while a
					// restart is pending.
					if (restart || state == Mission.State.COMPLETE || values.plays == 0)
					{
						return string.Format("COLLECT {0} GEMS IN {1} GAME{2}", complete, games, games != 1 ? "S" : string.Empty);
					}
					return string.Format("COLLECT {0} GEMS ({1} GAME{2} LEFT)", complete, left, left != 1 ? "S" : string.Empty);
				}
				case Mission.Behaviour.PROGRESSIVE:
				{
					return string.Format("COLLECT {0} GEMS", complete);
				}
				default:
				{
					break;
				}
				}
				break;
			}
			case Mission.Kind.SCORE:
			{
				switch (behaviour)
				{
				case Mission.Behaviour.GAMES:
				{
					if (restart || state == Mission.State.COMPLETE || values.plays == 0)
					{
						return string.Format("GET {0} POINTS IN {1} GAME{2}", complete, games, games != 1 ? "S" : string.Empty);
					}
					return string.Format("GET {0} POINTS ({1} GAME{2} LEFT)", complete, left, left != 1 ? "S" : string.Empty);
				}
				case Mission.Behaviour.PROGRESSIVE:
				{
					return string.Format("GET {0} POINTS", complete);
				}
				}
				break;
			}
			}
			return string.Empty;
		}
		public virtual void OnCurrency(int amount)
		{
			if (kind != Mission.Kind.CURRENCY)
			{
			}
			else
			{
				Progress(amount);
			}
		}
		public virtual void OnGame()
		{
			// Folds the previous amount into start in memory, without saving, before this game is
			// counted.
			values.start = values.start + values.current;
			values.current = 0;
			if (kind != Mission.Kind.GAMES)
			{
			}
			else
			{
				Progress(1);
			}
		}
		/// <summary>
		/// Save stores start but not current, so progress becomes persistent only after this move
		/// into start.
		/// </summary>
		protected virtual void Commit()
		{
			values.start = values.start + values.current;
			values.current = 0;
			Save();
		}
		public virtual void OnScore(int amount)
		{
			if (kind != Mission.Kind.SCORE)
			{
			}
			else
			{
				Progress(amount);
			}
		}
		/// <summary>
		/// Only NORMAL missions accumulate. For example, start 40, current 15 and complete 50 give
		/// 55 &gt;= 50, which triggers COMPLETE.
		/// </summary>
		protected virtual void Progress(int amount)
		{
			switch (state)
			{
			case Mission.State.NORMAL:
			{
				values.current = values.current + amount;
				if (values.start + values.current >= values.complete)
				{
					SetState(Mission.State.COMPLETE);
				}
				break;
			}
			case Mission.State.COMPLETE:
			{
				break;
			}
			}
		}
		public virtual void OnWheel()
		{
		}
		/// <summary>
		/// Acts only on a real change, so Complete runs once per transition into COMPLETE.
		/// </summary>
		protected virtual void SetState(Mission.State newState)
		{
			if (state != newState)
			{
				state = newState;
				switch (state)
				{
				case Mission.State.NORMAL:
				{
					OnNormal();
					break;
				}
				case Mission.State.COMPLETE:
				{
					Complete();
					break;
				}
				}
			}
		}
		public virtual void OnRent()
		{
		}
		public virtual void OnStore()
		{
		}
		public virtual void OnJump(int amount)
		{
		}
		/// <summary>
		/// Clears progress for another try at the same goal; kind, target and attempts are kept.
		/// </summary>
		protected virtual void Reset()
		{
			restart = false;
			values.start = 0;
			values.current = 0;
			values.plays = 0;
			Save();
		}
		public virtual void OnRevive()
		{
		}
		/// <summary>
		/// Acts only when the controller's previous state was LOSE, GAME, REVIVE or PROMOTION.
		/// </summary>
		public virtual void OnFinish()
		{
			switch (controller.previousState)
			{
			case Controller.State.LOSE:
			case Controller.State.GAME:
			case Controller.State.REVIVE:
			case Controller.State.PROMOTION:
			{
				switch (state)
				{
				case Mission.State.NORMAL:
				{
					// plays counts against the game allowance and is cleared by Reset; attempts
					// keeps growing.
					values.plays = values.plays + 1;
					values.attempts = values.attempts + 1;
					// Queues OnFinishNormal through the controller's sequence after a 0.1 delay
					// step.
					controller.Sequence(new DG.Tweening.Tween[]{Tweener_Delay.Delay(controller, 0.1), Tweener_Misc.Finish(controller, OnFinishNormal)});
					if (behaviour != Mission.Behaviour.GAMES)
					{
					}
					else
					{
						// Once the allowance is used up (for example, the second play of a 2-game
						// goal), progress is committed and restart is flagged.
						if (values.plays >= values.games)
						{
							restart = true;
							Commit();
						}
					}
					// Persists the new plays and attempts counts even when no restart is flagged.
					Save();
					break;
				}
				case Mission.State.COMPLETE:
				{
					// A completed mission only queues a commit of its remaining progress.
					controller.Sequence(new DG.Tweening.Tween[]{Tweener_Delay.Delay(controller, 0.1), Tweener_Misc.Finish(controller, OnFinishComplete)});
					break;
				}
				}
				break;
			}
			}
		}
		/// <summary>
		/// Writing 1 to the marker key stops Generate from replacing this mission on the next Load;
		/// current and restart are not stored.
		/// </summary>
		protected virtual void Save()
		{
			Storage.SetInt(string.Format("missions.{0}", index), 1);
			Storage.SetInt(string.Format("missions.{0}.behaviour", index), (int)behaviour);
			Storage.SetInt(string.Format("missions.{0}.state", index), (int)state);
			Storage.SetInt(string.Format("missions.{0}.type", index), (int)kind);
			Storage.SetInt(string.Format("missions.{0}.values.complete", index), values.complete);
			Storage.SetInt(string.Format("missions.{0}.values.start", index), values.start);
			Storage.SetInt(string.Format("missions.{0}.values.games", index), values.games);
			Storage.SetInt(string.Format("missions.{0}.values.plays", index), values.plays);
			Storage.SetInt(string.Format("missions.{0}.values.attempts", index), values.attempts);
			Storage.SetInt(string.Format("missions.{0}.values.currency", index), values.currency);
			Storage.Save();
		}
		public virtual void OnCapture()
		{
		}
		public enum State : int
		{
			NONE = 0,
			NORMAL = 1,
			COMPLETE = 2,
		}
		public enum Kind : int
		{
			NONE = 0,
			GAMES = 1,
			CURRENCY = 2,
			SCORE = 3,
		}
		public enum Behaviour : int
		{
			NONE = 0,
			GAMES = 1,
			PROGRESSIVE = 2,
			ONCE = 3,
		}
		/// <summary>
		/// start holds committed progress, current holds the amount added since the last commit,
		/// and complete is the target that start plus current must reach.
		/// </summary>
		public struct Values
		{
			public int start;
			public int complete;
			public int current;
			public int games;
			public int plays;
			public int attempts;
			public int currency;
		}
	}
}
