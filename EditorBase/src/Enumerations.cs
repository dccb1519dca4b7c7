using System;

namespace EditorBase
{
	public delegate void ShapeEventHandler(Shape pShape);

	/// <summary>
	/// How ShapeManager.Remove disposes of a shape (see its comment). The names after DONT_DESTROY
	/// are the other spellings callers use, each mapped onto the removal it needs: the immediate
	/// ones outside any loop over the shapes, the per-frame ones from inside such loops, and
	/// ShapeRemoval_STANDARD where an undo puts the same shape back.
	/// </summary>
	public enum ShapeRemovalMethod_e
	{
		DESTROY_NOW,
		DESTROY_ON_FRAME,
		DONT_DESTROY,

		DESTROY_IMMEDIATELY = DESTROY_NOW,
		Direct = DESTROY_NOW,
		REMOVE = DESTROY_NOW,
		Delete = DESTROY_ON_FRAME,
		Destroy = DESTROY_ON_FRAME,
		Dispose = DESTROY_ON_FRAME,
		RecycleIntoLimbo = DESTROY_ON_FRAME,
		ShapeRemoval_STANDARD = DONT_DESTROY
	}

	public enum SerializationType_e
	{
		BINARY,
		XML
	}

	[Flags]
	public enum KeyStates
	{
		None = 0,
		Down = 1,
		Toggled = 2
	}

	public enum ObstacleGenerationMode_e
	{
		ModelConvexHull
	}

	public enum ObstacleType_e
	{
		Obstruction
	}

	/// <summary>
	/// Tangent type of a path node; the value is handed to the engine as VisPathNode_cl.PathNodeType_e.
	/// </summary>
	public enum VectorType_e
	{
		Linear
	}

	public enum PathNodeTransitionTypes_e
	{
		Instant
	}

	public enum PathNodeTransitionDimensions_e
	{
		Transition2D
	}
}

// Named by the shapes' using directives; nothing is declared in it.
namespace EditorManaged
{
}
