using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Keeps the newest samples up to a fixed size; once full, each new sample drops the oldest.
/// </summary>
public class CircularBuffer<T> : IEnumerable<T>
{
    /// <summary>
    /// The samples, oldest first.
    /// </summary>
    private readonly Queue<T> samples = new Queue<T>();

    /// <summary>
    /// Creates an empty buffer.
    /// </summary>
    /// <param name="size">How many samples it holds.</param>
    public CircularBuffer(int size)
    {
        Size = size;
    }

    /// <summary>
    /// How many samples the buffer holds when full.
    /// </summary>
    public int Size { get; private set; }

    /// <summary>
    /// Adds a sample, dropping the oldest one when the buffer is full.
    /// </summary>
    public void Put(T item)
    {
        if (samples.Count == Size)
            samples.Dequeue();

        samples.Enqueue(item);
    }

    /// <summary>
    /// Enumerates the samples held, oldest first.
    /// </summary>
    public IEnumerator<T> GetEnumerator()
    {
        return samples.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
