/*
 * Tells apart two kinds of input: a button click or a command.
 */
using UnityEngine;

internal enum CommandKind
{
    ButtonClick,
    Command
}
