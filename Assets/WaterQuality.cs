/*
 * Three quality levels valued Low 0 to High 2, comparable in order.
 */
using UnityEngine;

public enum WaterQuality
{
    High = 2,
    Medium = 1,
    Low = 0
}
