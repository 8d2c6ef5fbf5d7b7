// Stand-in for NGUI's UIDraggablePanel (NGUI can't be had here): nothing is dragged.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour { }
