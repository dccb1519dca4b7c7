namespace EditorBase
{
	using System;
	using System.Collections;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.Runtime.Serialization.Formatters.Soap;
	using System.Windows.Forms;
	using System.IO;
    using System.Runtime.CompilerServices;

	public class
	ShapeManager
	{
		#region "data members"

		/// <summary>
		/// Lazily created singleton with no locking, so Instance() expects one calling thread.
		/// </summary>
		private static ShapeManager ms_pInstance = null;

		public
		ShapeEventHandler ShapeAdded;

		public
		ShapeEventHandler ShapeRemoved;

		public
		ShapeEventHandler BeforeShapeSaved;

		public
		ShapeEventHandler AfterShapeSaved;

		public
		System.EventHandler BeforeShapeLoaded;

		public
		ShapeEventHandler AfterShapeLoaded;

		public
		ShapeEventHandler ShapeInitialized;

		public
		ShapeEventHandler ShapeCreated;

		public
		ShapeEventHandler ShapeHierarchyChanged;

		readonly
		private ArrayList m_shapes, m_shapesToDestroy, m_shapesToAdd;

		private bool m_bDeserializationInProgress;
		private bool m_bSerializationInProgress;
		private object m_pCaller;
		private bool m_bIsUpdating;

		#endregion

		#region "constructors"

		public
		ShapeManager()
		{
			m_shapes = new ArrayList();
			m_shapesToDestroy = new ArrayList();
			m_shapesToAdd = new ArrayList();
			m_bDeserializationInProgress = false;
			m_bSerializationInProgress = false;
			m_pCaller = null;
			m_bIsUpdating = false;
		}

		#endregion

		#region "member functions"

		public static
		ShapeManager
		Instance()
		{
			if(ms_pInstance == null)
				ms_pInstance = new ShapeManager();

			return ms_pInstance;
		}

		/// <summary>
		/// Invoked after engine has been initialized.
		///</summary> 
		public
		bool
		Init()
		{
			return true;
		}
		
		/// <summary>
		///	Deinitializes the singleton and destroys all shapes.
		///</summary> 
		public void
		DeInit()
		{
			Shape pCurrent;

			// Pending destructions run before the lists are drained; pending additions are not
			// merged and are cleared by the third loop.
			UpdateShapeList(false, true);

			if (m_shapes.Count > 0)
			{
				do
				{
					pCurrent = (Shape)m_shapes[0];
					// A shape already in the destroy list only leaves m_shapes here; the loop
					// below destroys it.
					if ((pCurrent != null) && (!(m_shapesToDestroy.Contains(pCurrent))))
					{
						ShapeEventHandler e = ShapeRemoved;
						if(e!=null) e(pCurrent);
						Remove(pCurrent);
						pCurrent.DeInit();
						pCurrent.Dispose();
					}
					else
						m_shapes.RemoveAt(0);

				} while(m_shapes.Count > 0);
			}

			if (m_shapesToDestroy.Count > 0)
			{
				do
				{
					pCurrent = (Shape)m_shapesToDestroy[0];
					m_shapesToDestroy.RemoveAt(0);
					// The entry is taken out first, so this test only skips a shape that is queued
					// again later in the list.
					if ((pCurrent != null) && (!(m_shapesToDestroy.Contains(pCurrent))))
					{
						ShapeEventHandler e = ShapeRemoved;
						if(e!=null) e(pCurrent);
						Remove(pCurrent);
						pCurrent.DeInit();
						pCurrent.Dispose();
					}
				} while (m_shapesToDestroy.Count > 0);
			}

			if (m_shapesToAdd.Count > 0)
			{
				do
				{
					pCurrent = (Shape)m_shapesToAdd[0];
					// Remove takes the shape out of m_shapesToAdd, which lets this loop advance.
					if ((pCurrent != null) && (!(m_shapesToDestroy.Contains(pCurrent))))
					{
						ShapeEventHandler e = ShapeRemoved;
						if(e!=null) e(pCurrent);
						Remove(pCurrent);
						pCurrent.DeInit();
						pCurrent.Dispose();
					}
				} while(m_shapesToAdd.Count > 0);
			}
		}

		/// <summary>
		///	Deinitializes the component and destroys all shapes.
		///</summary> 
		public
		void Reset()
		{
			DeInit();
		} 

		/// <summary>
		///	Instantiates a shape of the specified type and initializes it with the given arguments.
		///</summary> 
		public
		Shape Create(Type t, Object[] args, bool bForceDelayedAdd)
		{
			if (t != null)
			{
				// Only Shape and its subclasses are built; any other type, or a null type, gives
				// null.
				if ((t == typeof(Shape)) || t.IsSubclassOf(typeof(Shape)))
				{
					// Activator picks the constructor that matches args; a mismatch throws
					// MissingMethodException.
					Shape pShape = (Shape)Activator.CreateInstance(t, args);

					ShapeEventHandler e = ShapeCreated;
					if(e!=null) e(pShape);

					// Init runs after ShapeCreated but before the shape enters any list, so
					// ShapeCreated handlers see an uninitialized shape.
					pShape.Init();

					// During Update, or when forced, the shape waits in m_shapesToAdd so that
					// m_shapes is not changed while Update enumerates it.
					if ((!m_bIsUpdating) && (!bForceDelayedAdd))
					{
						Add(pShape);
					}
					else
					{
						m_shapesToAdd.Add(pShape);
					}

					e = this.ShapeInitialized;
					if(e!=null) e(pShape);

					return pShape;
				}
			}

			return null;
		}

		/// <summary>
		///	Adds the given shape immediately. Shapes should always be added through this function.
		///</summary> 
		public
		void
		Add(Shape pShape)
		{
			m_shapes.Add(pShape);
			ShapeEventHandler e;
			e = this.ShapeAdded;
			  
			if(e!=null) e(pShape);
		}

		/// <summary>
		///	Removes the given shape, but doesn't destroy it.
		///</summary> 
		private
		void
		Remove(Shape pShape)
		{
			if (m_shapes.Contains(pShape))
			{
				m_shapes.Remove(pShape);
			}
			else if (m_shapesToAdd.Contains(pShape))
			{
				m_shapesToAdd.Remove(pShape);
			}
			// The shape's Removed event fires even when the shape was in neither list.
			if(pShape.Removed!=null)	 pShape.Removed(pShape);
		}

		/// <summary>
		/// Removes the given shape. Use this function instead of removing shapes directly.
		/// If eRemovalMethod = DESTROY_NOW, the given shape is destroyed immediately, eg by calling
		/// DeInit and by freeing the corresponding memory. If eRemovalMethod = DESTROY_ON_FRAME, the
		/// given shape is destroyed at the beginning of the next frame. If eRemovalMethod = DONT_DESTROY,
		/// the shape is only removed without destroying it. 
		///</summary> 
		public
		void
		Remove(Shape pShape,ShapeRemovalMethod_e eRemovalMethod = ShapeRemovalMethod_e.DESTROY_NOW)
		{
			// A shape already queued for destruction is ignored, so repeated calls neither raise
			// ShapeRemoved twice nor queue the shape twice.
			if ((pShape != null) && (!(m_shapesToDestroy.Contains(pShape))))
			{
				ShapeEventHandler e = ShapeRemoved;
				if(e!=null) e(pShape);

				if (eRemovalMethod == ShapeRemovalMethod_e.DESTROY_ON_FRAME)
				{
					m_shapesToDestroy.Add(pShape);
				}
				else if (eRemovalMethod == ShapeRemovalMethod_e.DESTROY_NOW)
				{
					Destroy(pShape);
				}
				else if (eRemovalMethod == ShapeRemovalMethod_e.DONT_DESTROY)
				{
					Remove(pShape);
				}
			}
		}

		/// <summary>
		/// Removes all shapes with the given type.
		///</summary> 
		public unsafe
		void
		RemoveShapesOfType(Type pType, ShapeRemovalMethod_e eRemovalMethod = ShapeRemovalMethod_e.DESTROY_NOW)
		{
			Shape pCurrent;
			int i = 0;

			if (m_shapes.Count > 0)
			{
				do
				{
					pCurrent = (Shape)m_shapes[i];
					// An exact type match is required; subclasses of pType are left alone.
					if (pCurrent.GetType() == pType)
					{
						if (eRemovalMethod == ShapeRemovalMethod_e.DESTROY_ON_FRAME)
						{
							m_shapesToDestroy.Add(pCurrent);
							// With DESTROY_ON_FRAME the shape stays in m_shapes, so the index
							// moves on; the other methods shrink the list and reuse the same
							// index.
							i++;
						}
						else if (eRemovalMethod == ShapeRemovalMethod_e.DESTROY_NOW)
						{
							Remove(pCurrent);
							pCurrent.DeInit();
							pCurrent.Dispose();
						}
						else if (eRemovalMethod == ShapeRemovalMethod_e.DONT_DESTROY)
						{
							Remove(pCurrent);
						}

						// ShapeRemoved is raised after the removal here, but before it in
						// Remove(Shape, ShapeRemovalMethod_e).
						ShapeEventHandler e = ShapeRemoved;
						if(e!=null) e(pCurrent);
					}
					else
					{
						i++;
					}
					
				} while(m_shapes.Count > i);
			}
		}

		/// <summary>
		/// Removes all shapes that are currently managed through this manager. If bVisibleOnly = true,
		/// all hidden shapes will not be removed.
		///</summary> 
		public
		void
		Clear(bool bVisibleOnly)
		{
			Shape pCurrent;
			int i = 0;

			if (m_shapes.Count > 0)
			{
				do
				{
					pCurrent = (Shape)m_shapes[i];
					// Hidden shapes are skipped by moving the index forward; removed shapes shift
					// the list down, so the index stays.
					if (((!(bVisibleOnly)) || (pCurrent.Visible)))
					{
						Remove(pCurrent);
						pCurrent.DeInit();
						pCurrent.Dispose();
					}
					else
					{
						i++;
					}

				} while(m_shapes.Count > i);
			}
		}

		/// <summary>
		/// Saves a shape
		///</summary>
		///	<param name="eSerializationType">
		///		Determines the serialization format. Currently supported
		///		formats are SOAP and binary.
		///	</param>
		public
		void
		Save(Shape pShape, string strFilename, SerializationType_e eSerializationType)
		{
			if (pShape.CanSave == true)
			{
				try
				{
					IFormatter pFormatter;
				
					// FileMode.Create truncates an existing file before serialization starts, so a
					// failed save leaves it empty or partial.
					FileStream pStream = new FileStream(strFilename, FileMode.Create);
					pFormatter = null;

					// Only BINARY and XML get a formatter; any other value leaves it null, and
					// Serialize then throws into the outer catch.
					if (eSerializationType != SerializationType_e.BINARY)
					{
						if (eSerializationType == SerializationType_e.XML)
						{
							pFormatter = new SoapFormatter();
							((SoapFormatter)pFormatter).AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
							((SoapFormatter)pFormatter).TypeFormat = System.Runtime.Serialization.Formatters.FormatterTypeStyle.TypesWhenNeeded;
						}
					}
					else
					{
						pFormatter = new BinaryFormatter();
					}

					ShapeEventHandler e = BeforeShapeSaved;
					if(e!=null) e(pShape);

					try
					{
						pFormatter.Serialize(pStream, pShape);
					}
					catch(SerializationException serializationException)
					{
						// A serialization failure is shown, then the stream is still closed and
						// AfterShapeSaved still fires.
						MessageBox.Show(serializationException.ToString());
					}

					pStream.Close();

					e = AfterShapeSaved;
					if(e!=null) e(pShape);
				}
				catch (Exception exception)
				{
					// Other errors, such as an I/O failure, skip AfterShapeSaved and can leave the
					// stream unclosed.
					MessageBox.Show(exception.ToString());
				}
			}
		}

		/// <summary>
		/// Loads a shape graph saved by Save. Every loaded shape adds itself to the manager when
		/// deserialization completes (Shape.OnDeserialization); old type names are mapped by
		/// DeserializationBinder. Errors are shown like Save's and give null.
		///</summary>
		public
		Shape
		Load(string strFilename, SerializationType_e eSerializationType)
		{
			Shape pShape = null;
			try
			{
				IFormatter pFormatter;
				if (eSerializationType == SerializationType_e.XML)
				{
					pFormatter = new SoapFormatter();
					((SoapFormatter)pFormatter).AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
					((SoapFormatter)pFormatter).TypeFormat = System.Runtime.Serialization.Formatters.FormatterTypeStyle.TypesWhenNeeded;
				}
				else
				{
					pFormatter = new BinaryFormatter();
				}
				pFormatter.Binder = new DeserializationBinder();

				System.EventHandler e = BeforeShapeLoaded;
				if(e!=null) e(this, EventArgs.Empty);

				using (FileStream pStream = new FileStream(strFilename, FileMode.Open, FileAccess.Read))
				{
					m_bDeserializationInProgress = true;
					try
					{
						pShape = (Shape)pFormatter.Deserialize(pStream);
					}
					finally
					{
						m_bDeserializationInProgress = false;
					}
				}

				ShapeEventHandler e2 = AfterShapeLoaded;
				if(e2!=null) e2(pShape);
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.ToString());
			}
			return pShape;
		}

		public void
		GetFlattenedShapeGraph(Shape pShape, ArrayList arr)
		{
			// Preorder: the parent comes before its children. The graph must be acyclic or the
			// recursion never ends.
			arr.Add(pShape);

			foreach(Shape pCurrent in pShape.Children)
			{
				GetFlattenedShapeGraph(pCurrent, arr);
			}
		}

		/// <summary>
		///	Renders all shapes that are visible.
		///</summary> 
		public 
		void
		Render()
		{
			bool bEnabled = true;
			foreach( Shape pCurrent in m_shapes)
			{
				// Comparing against true just means both CanRender and Visible are set.
				if (((pCurrent.CanRender == bEnabled) && (pCurrent.Visible == bEnabled)))
				{
					pCurrent.Render();
				}
			}
		}

		/// <summary>
		/// Is called once per frame in the runtime and calls the Update() member function of all
		/// shapes. Also takes care of destroying shapes that have been added to the destroy list
		/// and adds new ones that are on the add list.
		///</summary> 
		public
		void
		Update()
		{
			// This flag makes Create queue new shapes instead of changing m_shapes during the
			// foreach below.
			m_bIsUpdating = true;

			foreach(Shape pCurrent in m_shapes)
			{
				pCurrent.Update();
			}

			// Queued additions go in after the update pass, so a newly added shape first updates
			// on the next frame.
			if (m_shapesToAdd.Count > 0)
			{
				do
				{
					Shape pCurrent = (Shape)this.m_shapesToAdd[0];
					m_shapesToAdd.RemoveAt(0);
					m_shapes.Add(pCurrent);

					ShapeEventHandler e = this.ShapeAdded;
					if(e!=null) e(pCurrent);

				} while(m_shapesToAdd.Count > 0);
			}

			// Destruction comes last, so shapes queued this frame still got their Update call.
			if (m_shapesToDestroy.Count > 0)
			{
				do
				{
					Shape pCurrent = (Shape)m_shapesToDestroy[0];
					m_shapesToDestroy.RemoveAt(0);
					Remove(pCurrent);
					pCurrent.DeInit();
					pCurrent.Dispose();

				} while(m_shapesToDestroy.Count > 0);
			}

			m_bIsUpdating = false;
		}

		#endregion

		#region "get / set"

		public int
		ShapeCount
		{
			get{return m_shapes.Count;}
		}

		public IEnumerator
		Shapes
		{
			// The enumerator is invalidated if m_shapes changes while it is in use.
			get{ return m_shapes.GetEnumerator();}
		}

		public IEnumerator
		ShapesToAdd
		{
			get{ return m_shapesToAdd.GetEnumerator();}
		}


		/// <summary>
		/// Returns the shape pointer to the shape with the given GUID.
		/// Returns NULL if no shape with that GUID exists.
		///</summary> 
		public Shape
		SearchShapeByGUID(long iGUID)
		{
			foreach(Shape pCurrent in m_shapes)
			{
				// Uninstantiated entities report a GUID of 0, so searching for 0 can return any of
				// them.
				if (pCurrent.GUID == iGUID)
				{
					return pCurrent;
				}	
			}

			return null;
		}

		/// <summary>
		/// Returns the shape pointer to the shape with the given name.
		/// Returns NULL if no shape with that name exists.
		///</summary> 
		public Shape
		SearchShapeByName(string strShapeName)
		{
			foreach(Shape pCurrent in m_shapes)
			{
				if (strShapeName == pCurrent.ShapeName)
				{
					return pCurrent;
				}	
			}	

			return null;
		}
		
		/// <summary>
		/// Returns whether a shape is currently being serialized.
		///</summary> 
		public bool
		SerializationInProgress
		{
			get { return m_bSerializationInProgress;}
			set {m_bSerializationInProgress = value;}
		}


		/// <summary>
		/// Returns whether a shape is currently being deserialized.
		///</summary> 
		public bool
		DeserializationInProgress
		{
			get { return m_bDeserializationInProgress;}
			set {m_bDeserializationInProgress = value;}
		}

		public object
		Caller
		{
			get {	return m_pCaller;}
			set {	m_pCaller = value;}
		}

		/// <summary>
		/// Calls Remove and DeInit and destroys the given shape.
		///</summary> 
		void
		Destroy(Shape pShape)
		{
			Remove(pShape);
			pShape.DeInit();
			pShape.Dispose();
		}

		/// <summary>
		/// Called once per frame in the editor and takes care of removing / adding shapes from /
		/// to the list and destroying shapes that are on the destruction list.
		///</summary> 
		void
		UpdateShapeList(bool bAddition, bool bRemoval)
		{
			Shape pCurrent;

			if ((bAddition) && (m_shapesToAdd.Count > 0))
			{
				do
				{
					pCurrent = (Shape)this.m_shapesToAdd[0];
					m_shapesToAdd.RemoveAt(0);
					m_shapes.Add(pCurrent);

					ShapeEventHandler e = this.ShapeAdded;
					if(e!=null) e(pCurrent);

				} while(m_shapesToAdd.Count > 0);
			}

			if ((bRemoval) && (m_shapesToDestroy.Count > 0))
			{
				do
				{
					pCurrent = (Shape)m_shapesToDestroy[0];
					m_shapesToDestroy.RemoveAt(0);
					Remove(pCurrent);
					pCurrent.DeInit();
					pCurrent.Dispose();
				}
				while(m_shapesToDestroy.Count > 0);
			}
		}
		#endregion
	}
}
