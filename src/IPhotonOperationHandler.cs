/*
 * Handles Photon operations: it checks the connection, creates requests, receives responses, and
 * takes error and status-change callbacks that carry an Exception.
 */
using ExitGames.Client.Photon;
using System;

internal interface IPhotonOperationHandler
{
    bool IsConnected();
    void OnOperationResponse(OperationResponse response);
    OperationRequest CreateOperationRequest();
    void OnError(Exception exception);
    void OnStatusChanged(bool connected, Exception exception);
}
