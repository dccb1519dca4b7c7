/*
 * Keeps the editor's single list of Estate objects, created on demand through Instance(), together
 * with the working estate. Estates enter the list through CreateNewEstate, DeserializeData or each
 * estate's own deserialization callback. They leave it through DestroyEstate or Reset, and both
 * dispose the native record. After a new map is created, the default player's primary estate
 * becomes the working estate. After loading, estates without an owning player are destroyed, and
 * shapes that point at unlisted estates can be moved to the default estate.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace MapEditor
{
	//################################################################
	//################################################################
	public partial class EstateManager : IDisposable
	{
		//##################################################
		public EstateEventHandler EstateBeingDestroyed;
		//##################################################
		private readonly List<Estate> m_lstEstates;
		/// <summary>
		/// Cleared when that estate is destroyed or the list is reset; SetWorkingEstate does not
		/// check that the estate is listed.
		/// </summary>
		private Estate m_pWorkingEstate;
		//##################################################
		private static EstateManager sm_singleton = null;
		//################################################################
		private EstateManager()
		{
			this.m_lstEstates = new List<Estate>();
			this.m_pWorkingEstate = null;
			// Subscribed once, when the singleton is first built; Dispose removes it through
			// DetachFromScene.
			Scene.OnAfterMapCreated += new EventHandler(this.AfterMapCreated);
		}
		//----------------------------------------------------------------
		private void DetachFromScene()
		{
			Scene.OnAfterMapCreated -= new EventHandler(this.AfterMapCreated);
		}
		//----------------------------------------------------------------
		public void Init()
		{
		}
		//----------------------------------------------------------------
		public void DeInit()
		{
		}
		//----------------------------------------------------------------
		public void Reset()
		{
			// Each native record is freed before the list is cleared; unlike DestroyEstate, no
			// EstateBeingDestroyed event is raised here.
			foreach (Estate pEstate in this.m_lstEstates)
			{
				if (pEstate != null)
				{
					pEstate.Dispose();
				}
			}

			this.m_lstEstates.Clear();
			this.m_pWorkingEstate = null;
		}
		//----------------------------------------------------------------
		public Estate CreateNewEstate(Player pPlayer)
		{
			Estate pEstate = null;
			// With no player nothing is created and null is returned; otherwise the new estate
			// gets a fresh ID and is owned before it is listed.
			if (pPlayer != null)
			{
				pEstate = new Estate(0);
				pEstate.OwningPlayer = pPlayer;
				this.m_lstEstates.Add(pEstate);
			}

			return pEstate;
		}
		//----------------------------------------------------------------
		public void DestroyEstate(Estate pEstate)
		{
			if (pEstate != null)
			{
				// Handlers run first, while the estate is still listed and its native record still
				// exists; only after that is it dropped as working estate, removed and disposed.
				EstateEventHandler xHandler = this.EstateBeingDestroyed;
				if (xHandler != null)
				{
					xHandler(pEstate);
				}

				if (pEstate == this.m_pWorkingEstate)
				{
					this.m_pWorkingEstate = null;
				}

				this.m_lstEstates.Remove(pEstate);
				((IDisposable)pEstate).Dispose();
			}
		}
		//----------------------------------------------------------------
		public ValueType GetEstateList()
		{
			// The list's struct enumerator, boxed, so callers must cast it back (or to
			// IEnumerator); changing the list afterwards makes it throw on the next MoveNext.
			return this.m_lstEstates.GetEnumerator();
		}
		//----------------------------------------------------------------
		public Estate[] GetEstateArray()
		{
			// A copy, so callers may create or destroy estates while looping over it.
			return this.m_lstEstates.ToArray();
		}
		//----------------------------------------------------------------
		public Estate GetEstateFromID(uint uID)
		{
			foreach (Estate pEstate in this.m_lstEstates)
			{
				// Linear search; the first estate with that native ID wins, and null means none.
				if (pEstate.EstateID == uID)
				{
					return pEstate;
				}
			}

			return null;
		}
		//----------------------------------------------------------------
		public Estate GetEstateFromName(string pName)
		{
			if (!string.IsNullOrEmpty(pName))
			{
				foreach (Estate pEstate in this.m_lstEstates)
				{
					// Compares with the text ToString produces, e.g. "Estate 12"; null or empty
					// names return null without a search.
					if (pEstate.ToString() == pName)
					{
						return pEstate;
					}
				}
			}

			return null;
		}
		//----------------------------------------------------------------
		public Estate GetDefaultEstate()
		{
			Player pPlayer = PlayerManager.Instance().GetDefaultPlayer();
			if (pPlayer != null)
			{
				return pPlayer.PrimaryEstate;
			}

			return null;
		}
		//----------------------------------------------------------------
		public void SetWorkingEstate(Estate pEstate)
		{
			this.m_pWorkingEstate = pEstate;
		}
		//----------------------------------------------------------------
		public Estate GetWorkingEstate()
		{
			return this.m_pWorkingEstate;
		}
		//================================================================
		//----------------------------------------------------------------
		public void SerializeData(SerializationInfo info, StreamingContext ctxt)
		{
			info.AddValue("EstateManager_Version", (short)2);
			info.AddValue("EstateCount", this.m_lstEstates.Count);

			int iIndex = 0;
			foreach (Estate pEstate in this.m_lstEstates)
			{
				// Stored under list positions "Estate0", "Estate1" and so on, which
				// DeserializeData reads back using the same count.
				info.AddValue("Estate" + iIndex, pEstate);
				iIndex++;
			}
		}
		//----------------------------------------------------------------
		public void OnAfterDeserialization()
		{
			this.RemoveEstatesWithoutPlayers();
		}
		//----------------------------------------------------------------
		public void RemoveEstatesWithoutPlayers()
		{
			// Loops over a copy because DestroyEstate removes entries from the list.
			Estate[] pEstates = this.m_lstEstates.ToArray();
			for (int i = 0; i < pEstates.Length; ++i)
			{
				Estate pEstate = pEstates[i];
				if (pEstate.OwningPlayer == null)
				{
					this.DestroyEstate(pEstate);
				}
			}
		}
		//----------------------------------------------------------------
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsEstateAdded(Estate pEstateToCheck)
		{
			if (pEstateToCheck != null)
			{
				foreach (Estate pEstate in this.m_lstEstates)
				{
					// Reference equality: a different object with the same ID does not count.
					if (pEstate == pEstateToCheck)
					{
						return true;
					}
				}
			}

			return false;
		}
		//----------------------------------------------------------------
		public void MakeSureEstateIsAdded(Estate pEstate)
		{
			if (!this.IsEstateAdded(pEstate))
			{
				this.m_lstEstates.Add(pEstate);
			}
		}
		//----------------------------------------------------------------
		public static EstateManager Instance()
		{
			if (sm_singleton == null)
			{
				sm_singleton = new EstateManager();
			}

			return sm_singleton;
		}
		//----------------------------------------------------------------
		protected virtual void Dispose(bool b)
		{
			if (b)
			{
				this.DetachFromScene();
			}
		}
		//----------------------------------------------------------------
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		//----------------------------------------------------------------
	}

	public partial class EstateManager
	{
		/// <summary>
		/// Runs after the players of the new map exist (this manager subscribes after the panels):
		/// the default estate becomes the working estate.
		/// </summary>
		private void AfterMapCreated(object pSender, EventArgs pArgs)
		{
			// GetDefaultEstate may return null, leaving no working estate.
			this.SetWorkingEstate(this.GetDefaultEstate());
		}

		/// <summary>
		/// Gives every entity and wall whose estate is no longer listed the default estate, and
		/// hands each wall's estate to its native wall again.
		/// </summary>
		public void ResetEstatesForAllShapes()
		{
			// May be null when there is no default player; entities with an unlisted estate then
			// get null, while walls keep their current estate.
			Estate pDefaultEstate = this.GetDefaultEstate();
			System.Collections.IEnumerator itShapes = EditorBase.ShapeManager.Instance().Shapes;
			while (itShapes.MoveNext())
			{
				InstancedGameEntityShape pEntity = itShapes.Current as InstancedGameEntityShape;
				if (pEntity != null && !this.IsEstateAdded(pEntity.Estate))
				{
					pEntity.Estate = pDefaultEstate;
				}
				WallLineShape pWallLine = itShapes.Current as WallLineShape;
				if (pWallLine != null)
				{
					// A listed estate is assigned back to the wall even when unchanged, so the
					// setter runs for every wall; an unlisted one is replaced by the default.
					Estate pEstate = this.IsEstateAdded(pWallLine.EstatePtr) ? pWallLine.EstatePtr : pDefaultEstate;
					if (pEstate != null)
					{
						pWallLine.EstatePtr = pEstate;
					}
				}
				WallPointShape pWallPoint = itShapes.Current as WallPointShape;
				if (pWallPoint != null)
				{
					Estate pEstate = this.IsEstateAdded(pWallPoint.EstatePtr) ? pWallPoint.EstatePtr : pDefaultEstate;
					if (pEstate != null)
					{
						pWallPoint.EstatePtr = pEstate;
					}
				}
			}
		}

		/// <summary>
		/// Makes the neutral and the hostile player the owners of their primary estates again, in
		/// the managed and the native estate.
		/// </summary>
		public unsafe void ResetNeutralAndHostileEstates()
		{
			Player[] pPlayers = new Player[] { PlayerManager.Instance().GetNeutralPlayer(), PlayerManager.Instance().GetHostilePlayer() };
			foreach (Player pPlayer in pPlayers)
			{
				if (pPlayer != null && pPlayer.PrimaryEstate != null)
				{
					Estate pEstate = pPlayer.PrimaryEstate;
					// The setter returns without touching native state when the player already
					// owns the estate, so the native owner is also set explicitly.
					pEstate.OwningPlayer = pPlayer;
					NativeEstate.SetOwningPlayer(pEstate.NativeInstance, pPlayer.NativeInstance);
				}
			}
		}

		/// <summary>
		/// Reads back what SerializeData writes, replacing the estates held now.
		/// </summary>
		public void DeserializeData(SerializationInfo info, StreamingContext ctxt)
		{
			// Every current estate is disposed before loading; the version is read and ignored.
			this.Reset();
			info.GetInt16("EstateManager_Version");
			int iEstateCount = info.GetInt32("EstateCount");
			for (int i = 0; i < iEstateCount; i++)
			{
				// A missing "Estate" + i key makes GetValue throw, leaving the list partly filled.
				this.m_lstEstates.Add((Estate)info.GetValue("Estate" + i, typeof(Estate)));
			}
		}
	}
}
