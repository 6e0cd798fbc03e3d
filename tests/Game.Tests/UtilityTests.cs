using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class UtilityTests
	{
		[Fact]
		public void XorStreamMasksByPositionAndUnmasksFromAnyPosition()
		{
			byte[] plain = new byte[600];
			for (int i = 0; i < plain.Length; i++)
				plain[i] = (byte)(i * 7);
			MemoryStream stored = new MemoryStream();
			// The two 300-byte writes check that the mask follows the stream position, not the
			// boundaries of each Write call.
			XorStream writer = new XorStream(stored, 12345);
			writer.Write(plain, 0, 300);
			writer.Write(plain, 300, 300);

			Assert.NotEqual(plain, stored.ToArray());
			// The byte at position 1 is masked with the low byte of seed ^ constant ^ position, so
			// plain[1] = 7 is XORed with that key byte.
			byte expected = (byte)(plain[1] ^ unchecked((byte)(12345 ^ -559030707 ^ 1)));
			Assert.Equal(expected, stored.ToArray()[1]);

			// A fresh XorStream over the same store, seeked to 257, shows that unmasking depends
			// only on the position and not on what was read before.
			XorStream reader = new XorStream(stored, 12345);
			reader.Seek(257, SeekOrigin.Begin);
			byte[] read = new byte[100];
			Assert.Equal(100, reader.Read(read, 0, 100));
			// The range 257..357 excludes its end, so it holds exactly the 100 bytes read.
			Assert.Equal(plain[257..357], read);
		}

		[Fact]
		public void RateLimiterFollowsItsWorkedExampleAndSettles()
		{
			RateLimiter limiter = new RateLimiter(10f, 5f);
			float point;
			Assert.False(limiter.Step(0.02f, 0f, 10f, out point));
			Assert.Equal(0.02f, point, 5);

			// Reset clears the state from the first step, so the second run starts fresh.
			limiter.Reset();
			Assert.False(limiter.Step(0.02f, 0.999f, 1f, out point));
			// 0.9992 counts as settled and 0.999 does not, yet the point still moves: 0.9992 +
			// 0.008 × 0.02 = 0.99936.
			Assert.True(limiter.Step(0.02f, 0.9992f, 1f, out point));
			Assert.Equal(0.9992f + 0.008f * 0.02f, point, 5);
		}

		/// <summary>
		/// Neighbours are visited in list order, which makes the visit order deterministic.
		/// </summary>
		sealed class Node : IGraphNode<Node>
		{
			public readonly string Name;
			public readonly List<Node> Neighbours = new List<Node>();

			public Node(string name)
			{
				Name = name;
			}

			public void VisitNeighbours(Action<Node> visitor)
			{
				foreach (Node neighbour in Neighbours)
					visitor(neighbour);
			}
		}

		[Fact]
		public void GraphTraversalVisitsBreadthFirstAndReachesTheStartOnlyOnce()
		{
			Node a = new Node("a"), b = new Node("b"), c = new Node("c"), d = new Node("d");
			a.Neighbours.AddRange(new[] { b, c });
			// b links back to a, and both b and c reach d, so a revisit of the start and a second
			// path to d are both exercised.
			b.Neighbours.AddRange(new[] { d, a });
			c.Neighbours.Add(d);
			List<string> visits = new List<string>();
			List<string> edges = new List<string>();

			GraphTraversal.Traverse(a, node => visits.Add(node.Name), (from, to) => edges.Add(from.Name + to.Name));

			Assert.Equal(new[] { "a", "b", "c", "d" }, visits);
			// Edges are reported only when they discover a new node, so "ba" and "cd" never
			// appear.
			Assert.Equal(new[] { "ab", "ac", "bd" }, edges);
		}

		[Fact]
		public void ClosestPointOnSegmentProjectsOnXYAndClampsToTheEnds()
		{
			Vector3 start = new Vector3(0f, 0f, 0f), end = new Vector3(2f, 0f, 4f);

			// Only x and y enter the projection: (1,5) onto (0,0)→(2,0) gives t = 0.5, which is
			// then applied to the full 3D segment, giving (1,0,2).
			Assert.True(RandomGeometry.ClosestPointOnSegment(start, end, new Vector3(1f, 5f, 0f)) == new Vector3(1f, 0f, 2f));
			// (3,1) projects to t = 1.5, which clamps to the end.
			Assert.True(RandomGeometry.ClosestPointOnSegment(start, end, new Vector3(3f, 1f, 0f)) == end);
			Assert.True(RandomGeometry.ClosestPointOnSegment(start, start, end) == start);
			// A segment along z has zero length in XY, so the start comes back even though the
			// point lies on the segment.
			Assert.True(RandomGeometry.ClosestPointOnSegment(start, new Vector3(0f, 0f, 2f), new Vector3(0f, 0f, 1f)) == start);
			float value = RandomGeometry.RandomGaussianValue();
			Assert.InRange(value, 0.0026f, 0.866f);
		}

		[Fact]
		public void StringIntTableRoundTripsAndRejectsARepeatedKey()
		{
			StringIntTable table = new StringIntTable(new Dictionary<string, int> { { "a", 1 }, { "bb", -2 } });
			StringIntTable copy = new StringIntTable(table.Serialize());
			Assert.Equal(table.GetEntries(), copy.GetEntries());

			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			// This is the serialized layout: an int count, then (string, int) pairs as
			// BinaryWriter writes them.
			writer.Write(2);
			writer.Write("a");
			writer.Write(1);
			writer.Write("a");
			writer.Write(2);
			Assert.Throws<ArgumentException>(() => new StringIntTable(stream.ToArray()));
		}

		[Fact]
		public void WeakKeyEqualsOnlyKeysOfTheSameLiveTarget()
		{
			object target = new object();
			WeakKey<object> key = new WeakKey<object>(target);

			// Keys compare by target identity, not by wrapper instance.
			Assert.True(key == new WeakKey<object>(target));
			Assert.False(key == new WeakKey<object>(new object()));
			Dictionary<WeakKey<object>, int> map = new Dictionary<WeakKey<object>, int> { { key, 1 } };
			// A fresh key for the same target must hash alike, or this lookup fails.
			Assert.Equal(1, map[new WeakKey<object>(target)]);
			// The target must stay reachable up to here, or its weak reference could be cleared
			// during the test.
			GC.KeepAlive(target);
		}

		[Fact]
		public void BroadcastersReachSubscribersUntilTheyUnsubscribe()
		{
			FloatPairEventBroadcaster floats = new FloatPairEventBroadcaster();
			float sum = 0f;
			Action<float, float> add = (x, y) => sum += x + y;
			floats.Subscribe(add);
			floats.Raise(1f, 2f);
			floats.Unsubscribe(add);
			floats.Raise(10f, 20f);
			Assert.Equal(3f, sum);

			ActionChannel channel = new ActionChannel();
			int calls = 0;
			Action count = () => calls++;
			channel.Subscribe(count);
			channel.Broadcast();
			channel.Unsubscribe(count);
			channel.Broadcast();
			Assert.Equal(1, calls);
		}

		[Fact]
		public void Murmur3MatchesTheReferenceHash()
		{
			Assert.Equal(0u, Murmur3.MurmurHash3_x86_32(new byte[0], 0, 0));
			// An empty input with seed 1 gives a nonzero hash, so the seed is mixed in even when
			// there are no blocks.
			Assert.Equal(0x514E28B7u, Murmur3.MurmurHash3_x86_32(new byte[0], 0, 1));
			Assert.Equal(0x2362F9DEu, Murmur3.MurmurHash3_x86_32(new byte[4], 4, 0));
			Assert.Equal(0x5A97808Au, Murmur3.MurmurHash3_x86_32(new byte[] { 0x61, 0x61, 0x61, 0x61 }, 4, 0x9747b28c));
			// Four bytes make one full block and three are tail only, so both paths are pinned.
			Assert.Equal(0x283E0130u, Murmur3.MurmurHash3_x86_32(new byte[] { 0x61, 0x61, 0x61 }, 3, 0x9747b28c));
		}
	}
}
