/*
 * Disposable byte cursor that reports its position, reads and writes bytes at offsets, resets, and
 * clones itself into another cursor.
 */
using ExitGames.Client.Photon;
using Simulation;
using Simulation.Hardware.Weapons;
using System;
using UnityEngine;

internal interface IByteCursor : System.IDisposable
{
	int GetCursorPosition();
	void TryReadByte(int offset, out byte value);
	void WriteByteAt(int offset, ref byte value);
	void ResetCursor();
	IByteCursor CloneCursor();
}
