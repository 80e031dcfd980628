// Stand-in for the Unity engine's UI, event and pointer parts, not Unity: the graphics hold their colour,
// picture or text; the host delivers taps and drags by calling the handlers and calls ModifyMesh as a canvas would.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call)
		{
			listeners.Add(call);
		}

		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in listeners.ToArray())
				call(arg0);
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Slider : MonoBehaviour
	{
		float current;
		public UnityEvent<float> onValueChanged = new UnityEvent<float>();

		// A changed value calls the listeners.
		public float value
		{
			get { return current; }
			set
			{
				if (current == value)
					return;
				current = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class CanvasScaler : MonoBehaviour
	{
		public Vector2 referenceResolution = new Vector2(800f, 600f);
	}

	public abstract class BaseMeshEffect : MonoBehaviour
	{
		public bool IsActive()
		{
			return isActiveAndEnabled;
		}

		public abstract void ModifyMesh(VertexHelper vh);

		public virtual void ModifyMesh(Mesh mesh)
		{
		}
	}

	/// <summary>
	/// The vertices of one UI element, kept as a triangle stream.
	/// </summary>
	public class VertexHelper
	{
		readonly List<UIVertex> stream = new List<UIVertex>();

		public void GetUIVertexStream(List<UIVertex> output)
		{
			output.Clear();
			output.AddRange(stream);
		}

		public void Clear()
		{
			stream.Clear();
		}

		public void AddUIVertexTriangleStream(List<UIVertex> verts)
		{
			stream.AddRange(verts);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position;
	}

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public interface IBeginDragHandler
	{
		void OnBeginDrag(PointerEventData eventData);
	}

	public interface IDragHandler
	{
		void OnDrag(PointerEventData eventData);
	}

	public interface IEndDragHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}
}
