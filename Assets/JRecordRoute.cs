using UnityEngine;

/// <summary>
/// A ring of a car's last recorded points, each under a stamp that counts up from 0.
/// </summary>
public class JRecordRoute : MonoBehaviour {

	public int size = 3000;

	JCarPoint[] points;
	int pos;

	/// <summary>
	/// The stamp the next recorded point gets.
	/// </summary>
	public int GetPos () {
		return pos;
	}

	/// <summary>
	/// True while the stamp's point is recorded and still kept in the ring.
	/// </summary>
	public bool IsValid (int stamp) {
		return stamp >= 0 && stamp < pos && stamp >= pos - size;
	}

	public JCarPoint GetHistory (int stamp) {
		return points[stamp % size];
	}

	public void Record (JCarPoint point) {
		if (points == null) points = new JCarPoint[size];
		points[pos % size] = point;
		pos++;
	}
}
