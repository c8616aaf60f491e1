/*
 * Declares a component with no fields or methods of its own.
 */
using UnityEngine;

namespace MelsaVo
{
    public class ScrollRectMover : MonoBehaviour
    {
    }
}
