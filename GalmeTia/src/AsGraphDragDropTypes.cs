namespace GalmeTia
{
	/// <summary>
	/// Base class for graph objects - used to communicate between the two sides (source, sink) in
	/// a drag and drop operation.
	/// </summary>
	public class GraphObjectDndData
	{
		/// <summary>
		/// The base holds no payload; each subtype carries the data for its kind of dragged object.
		/// </summary>
		public GraphObjectDndData()
		{
		}
	}

	/// <summary>
	/// Class that contain the necessary auxillary data to manage a drag and drop operation of
	/// an action on the graph. Contains the id of the action being dragged.
	/// </summary>
	public class GraphActionDndData : GraphObjectDndData
	{
		public string Id;
	}


	/// <summary>
	/// Class that contain the necessary auxillary data to manage a drag and drop operation of
	/// an trigger on the graph. Contains the id of the trigger being dragged, and the type of the
	/// part being dragged (body, left_conn etc).
	/// </summary>
	public class GraphTriggerDndData : GraphObjectDndData
	{
		public string Id;
		/// <summary>
		/// Which part of the trigger was grabbed, so the same Id can lead to different handling on
		/// drop.
		/// </summary>
		public TriggerPartType DraggedPartType;
	}

	/// <summary>
	/// Class that contain the necessary auxillary data to manage a drag and drop operation of
	/// a collapsed trigger. Contains the base id of the first node of the collapsed trigger
	/// and the next_state_id of the last node, which will become the next_state_id of the
	/// drag drop target. Also contains the type of object
	/// being dragged (Left connector, body, right connector)
	/// </summary>
	public class GraphCollapsedTriggerDndData : GraphObjectDndData
	{
		/// <summary>
		/// Same part kind as GraphTriggerDndData, but the collapsed trigger is named by its first
		/// and last nodes rather than by a single Id.
		/// </summary>
		public TriggerPartType DraggedPartType;
		public string BaseId;
		public string NextId;
	}
}
