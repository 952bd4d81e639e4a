/*
 * Keeps a static history of MAX_HISTORY samples in one shared channel, with the newest sample at
 * index 0.
 */
using UnityEngine;

public class Channel
{
	public bool isActive = false;
	public float[] data = new float[Graph.MAX_HISTORY];

	public void Feed( float val )
	{
        // Moves every sample up one index and drops the oldest.
        for (int i = Graph.MAX_HISTORY - 1; i >= 1; i--)
            data[i] = data[i - 1];
		data[0] = val;
	}
}

public class Graph
{
	public const int MAX_HISTORY = 1024;
	public const int MAX_CHANNELS = 1;
	
	static public float YMin = -1f;
	static public float YMax = 1f;
	static public Channel[] channel = new Channel[MAX_CHANNELS];

	static Graph()
	{
        channel[0] = new Channel();
	}
}
