using System;
using System.IO;

namespace JaltaZo.Meldedex.Compression
{
	/// <summary>
	/// Adaptive Huffman (FGK) coder of byte arrays. The tree starts with the NYT node (a byte not yet
	/// seen: its code is followed by the byte's 8 bits) and the end-of-stream node, whose code ends the data.
	/// Bits are written from the most significant bit of each byte on; the last byte is padded with zeros.
	/// </summary>
	public class AdaptiveHuffmanProvider
	{
		/// <summary>
		/// Only the static members are used; no instance is ever made.
		/// </summary>
		private AdaptiveHuffmanProvider()
		{
		}

		/// <summary>
		/// For empty input the output is the end-of-stream code alone. In a fresh tree that code is
		/// the single bit 1, which is padded to 0x80.
		/// </summary>
		public static byte[] Compress(byte[] data)
		{
			AdaptiveHuffmanTree tree = new AdaptiveHuffmanTree();
			MemoryStream output = new MemoryStream();
			int nCurrent = 0;
			int nBitCount = 0;

			// The extra pass at i == data.Length writes the end-of-stream code, which tells the
			// decoder where the data stops.
			for (int i = 0; i <= data.Length; i++)
			{
				AdaptiveHuffmanTreeNode node;
				if (i == data.Length)
				{
					node = tree.EndOfStream;
				}
				else
				{
					node = tree.Leaf(data[i]);
					if (null == node)
					{
						node = tree.NYT;
					}
				}

				int[] arrCode = tree.GetCode(node);
				int nLength = arrCode.Length;
				if (node.Type == AdaptiveHuffmanTreeNodeType.NYT)
				{
					// A byte not yet seen is sent as the NYT code followed by its 8 bits, high bit
					// first.
					int[] arrWithValue = new int[nLength + 8];
					arrCode.CopyTo(arrWithValue, 0);
					for (int bit = 0; bit < 8; bit++)
					{
						arrWithValue[nLength + bit] = (data[i] >> (7 - bit)) & 1;
					}
					arrCode = arrWithValue;
				}

				foreach (int nBit in arrCode)
				{
					nCurrent = (nCurrent << 1) | nBit;
					nBitCount++;
					if (8 == nBitCount)
					{
						output.WriteByte((byte) nCurrent);
						nCurrent = 0;
						nBitCount = 0;
					}
				}

				// The tree changes only after the code is written, the same order in which the
				// decoder decodes and then updates. Any other order would leave the two trees
				// different.
				if (i < data.Length)
				{
					tree.Update(data[i]);
				}
			}

			if (nBitCount > 0)
			{
				// Zeros fill the low bits: 3 pending bits 101 become 10100000 (0xA0). The decoder
				// stops at end-of-stream and never reads them.
				output.WriteByte((byte) (nCurrent << (8 - nBitCount)));
			}
			return output.ToArray();
		}

		public static byte[] Decompress(byte[] data)
		{
			AdaptiveHuffmanTree tree = new AdaptiveHuffmanTree();
			MemoryStream output = new MemoryStream();
			int nBitPosition = 0;
			// Empty input throws, because the root is internal and there is no bit to read.
			int nTotalBits = data.Length * 8;

			while (true)
			{
				AdaptiveHuffmanTreeNode node = tree.Root;
				while (node.Type == AdaptiveHuffmanTreeNodeType.Internal)
				{
					if (nBitPosition >= nTotalBits)
					{
						throw new InvalidDataException("The compressed data ends before its end-of-stream code.");
					}
					node = (0 == ReadBit(data, nBitPosition++)) ? node.Left : node.Right;
				}

				int nValue;
				if (node.Type == AdaptiveHuffmanTreeNodeType.EndOfStream)
				{
					break;
				}
				else if (node.Type == AdaptiveHuffmanTreeNodeType.NYT)
				{
					if (nBitPosition + 8 > nTotalBits)
					{
						throw new InvalidDataException("The compressed data ends inside a value.");
					}
					nValue = 0;
					for (int bit = 0; bit < 8; bit++)
					{
						nValue = (nValue << 1) | ReadBit(data, nBitPosition++);
					}
				}
				else
				{
					nValue = node.Value;
				}

				output.WriteByte((byte) nValue);
				tree.Update((byte) nValue);
			}
			return output.ToArray();
		}

		private static int ReadBit(byte[] data, int nPosition)
		{
			// Bits count from the high end of each byte: bit 10 is byte 1 shifted right by 5.
			return (data[nPosition / 8] >> (7 - nPosition % 8)) & 1;
		}
	}

	internal class AdaptiveHuffmanTreeNode
	{
		public AdaptiveHuffmanTreeNodeType Type;
		public int Value;
		public int Weight;
		public int Order;
		public AdaptiveHuffmanTreeNode Parent;
		public AdaptiveHuffmanTreeNode Left;
		public AdaptiveHuffmanTreeNode Right;

		public AdaptiveHuffmanTreeNode(AdaptiveHuffmanTreeNodeType type, int nOrder, AdaptiveHuffmanTreeNode parent)
		{
			Type = type;
			Order = nOrder;
			Parent = parent;
		}
	}

	/// <summary>
	/// The tree that coder and decoder change alike after every byte. Nodes are numbered so that
	/// the root has the highest number; a node whose weight grows first changes place with the
	/// highest-numbered node of its weight, which keeps the tree a Huffman tree.
	/// </summary>
	internal class AdaptiveHuffmanTree
	{
		/// <summary>
		/// 256 byte leaves plus NYT and end-of-stream make 258 leaves and 257 internal nodes, so
		/// 515 nodes with orders 0 to 514.
		/// </summary>
		private const int MaxNodes = 2 * 257 + 1;

		private AdaptiveHuffmanTreeNode[] _nodesByOrder = new AdaptiveHuffmanTreeNode[MaxNodes];
		private AdaptiveHuffmanTreeNode[] _leaves = new AdaptiveHuffmanTreeNode[256];
		private AdaptiveHuffmanTreeNode _root;
		private AdaptiveHuffmanTreeNode _nyt;
		private AdaptiveHuffmanTreeNode _endOfStream;
		private int _nNextOrder;

		public AdaptiveHuffmanTree()
		{
			_root = Add(AdaptiveHuffmanTreeNodeType.Internal, MaxNodes - 1, null);
			_endOfStream = Add(AdaptiveHuffmanTreeNodeType.EndOfStream, MaxNodes - 2, _root);
			_nyt = Add(AdaptiveHuffmanTreeNodeType.NYT, MaxNodes - 3, _root);
			_root.Left = _nyt;
			_root.Right = _endOfStream;
			// Each new byte takes two orders, so 256 bytes use 511 down to 0.
			_nNextOrder = MaxNodes - 4;
		}

		public AdaptiveHuffmanTreeNode Root
		{
			get { return _root; }
		}

		public AdaptiveHuffmanTreeNode NYT
		{
			get { return _nyt; }
		}

		public AdaptiveHuffmanTreeNode EndOfStream
		{
			get { return _endOfStream; }
		}

		public AdaptiveHuffmanTreeNode Leaf(byte value)
		{
			return _leaves[value];
		}

		public int[] GetCode(AdaptiveHuffmanTreeNode node)
		{
			int nLength = 0;
			for (AdaptiveHuffmanTreeNode n = node; n.Parent != null; n = n.Parent)
			{
				nLength++;
			}
			int[] arrCode = new int[nLength];
			for (AdaptiveHuffmanTreeNode n = node; n.Parent != null; n = n.Parent)
			{
				// The array is filled from the end, so its first bit is the one taken at the root.
				arrCode[--nLength] = (n.Parent.Left == n) ? 0 : 1;
			}
			return arrCode;
		}

		public void Update(byte value)
		{
			AdaptiveHuffmanTreeNode node = _leaves[value];
			if (null == node)
			{
				// The NYT node gives birth to a new NYT node and the new value's leaf.
				AdaptiveHuffmanTreeNode parent = _nyt;
				parent.Type = AdaptiveHuffmanTreeNodeType.Internal;
				node = Add(AdaptiveHuffmanTreeNodeType.Value, _nNextOrder--, parent);
				node.Value = value;
				_nyt = Add(AdaptiveHuffmanTreeNodeType.NYT, _nNextOrder--, parent);
				parent.Left = _nyt;
				parent.Right = node;
				_leaves[value] = node;
			}

			while (node != null)
			{
				AdaptiveHuffmanTreeNode leader = node;
				// The scan runs down from the top, so the first match is the highest-ordered node
				// of equal weight. Ancestors are skipped because swapping with one would cut the
				// node off the tree. The root is an ancestor of every node, so it never moves.
				for (int i = MaxNodes - 1; i > node.Order; i--)
				{
					AdaptiveHuffmanTreeNode candidate = _nodesByOrder[i];
					if (candidate != null && candidate.Weight == node.Weight && !IsAncestor(candidate, node))
					{
						leader = candidate;
						break;
					}
				}
				if (leader != node)
				{
					Swap(node, leader);
				}
				// The weight rises only after the swap, so the node already holds the higher order
				// when it outweighs its equals.
				node.Weight++;
				node = node.Parent;
			}
		}

		private AdaptiveHuffmanTreeNode Add(AdaptiveHuffmanTreeNodeType type, int nOrder, AdaptiveHuffmanTreeNode parent)
		{
			AdaptiveHuffmanTreeNode node = new AdaptiveHuffmanTreeNode(type, nOrder, parent);
			_nodesByOrder[nOrder] = node;
			return node;
		}

		private static bool IsAncestor(AdaptiveHuffmanTreeNode candidate, AdaptiveHuffmanTreeNode node)
		{
			for (AdaptiveHuffmanTreeNode n = node.Parent; n != null; n = n.Parent)
			{
				if (n == candidate)
				{
					return true;
				}
			}
			return false;
		}

		private void Swap(AdaptiveHuffmanTreeNode a, AdaptiveHuffmanTreeNode b)
		{
			AdaptiveHuffmanTreeNode parentA = a.Parent;
			AdaptiveHuffmanTreeNode parentB = b.Parent;
			// Both sides are read before either is written, so two children of one parent also
			// swap correctly.
			bool bAIsLeft = parentA.Left == a;
			bool bBIsLeft = parentB.Left == b;

			if (bAIsLeft) parentA.Left = b; else parentA.Right = b;
			if (bBIsLeft) parentB.Left = a; else parentB.Right = a;
			a.Parent = parentB;
			b.Parent = parentA;

			// Orders belong to positions, not to nodes, so the table entry is rewritten for both
			// nodes.
			int nOrder = a.Order;
			a.Order = b.Order;
			b.Order = nOrder;
			_nodesByOrder[a.Order] = a;
			_nodesByOrder[b.Order] = b;
		}
	}
}
