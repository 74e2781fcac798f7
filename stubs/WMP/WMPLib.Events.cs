// Stands in for the player's type library (WMPLib, part of a host program): the event interfaces,
// their delegates and the sink helpers that src/WmpOcxEventsProvider.cs,
// src/WmpCoreEventsProvider.cs and src/WMPLib/ implement or call. Each event interface carries
// the Guid its provider looks up on the player's connection point container. The events carry no
// arguments: nothing in the project reads any.
using System.Runtime.InteropServices;

namespace WMPLib
{
    /// <summary>
    /// Events of the player control. The player calls these on each sink advised on its
    /// connection point for this interface.
    /// </summary>
    [Guid("6BF52A51-394A-11D3-B153-00C04F79FAA6")]
    public interface _WMPOCXEvents
    {
        /// <summary>
        /// These events take no arguments in this stub, unlike the player's type library, where
        /// many carry them: a new state for OpenStateChange and PlayStateChange, old and new
        /// positions for PositionChange, button and coordinates for the mouse events. The type
        /// library also marks this as a dispatch interface and gives every member a DispId, which
        /// the player raises events by. This stub has neither.
        /// </summary>
        void OpenStateChange();
        void PlayStateChange();
        void AudioLanguageChange();
        void StatusChange();
        void ScriptCommand();
        void NewStream();
        void Disconnect();
        void Buffering();
        void Error();
        void Warning();
        void EndOfStream();
        void PositionChange();
        void MarkerHit();
        void DurationUnitChange();
        void CdromMediaChange();
        void PlaylistChange();
        void CurrentPlaylistChange();
        void CurrentPlaylistItemAvailable();
        void MediaChange();
        void CurrentMediaItemAvailable();
        void CurrentItemChange();
        void MediaCollectionChange();
        void MediaCollectionAttributeStringAdded();
        void MediaCollectionAttributeStringRemoved();
        void MediaCollectionAttributeStringChanged();
        void PlaylistCollectionChange();
        void PlaylistCollectionPlaylistAdded();
        void PlaylistCollectionPlaylistRemoved();
        void PlaylistCollectionPlaylistSetAsDeleted();
        void ModeChange();
        void MediaError();
        void OpenPlaylistSwitch();
        void DomainChange();
        void SwitchedToPlayerApplication();
        void SwitchedToControl();
        void PlayerDockedStateChange();
        void PlayerReconnect();
        void Click();
        void DoubleClick();
        void KeyDown();
        void KeyPress();
        void KeyUp();
        void MouseDown();
        void MouseMove();
        void MouseUp();
        void DeviceConnect();
        void DeviceDisconnect();
        void DeviceStatusChange();
        void DeviceSyncStateChange();
        void DeviceSyncError();
        void CreatePartnershipComplete();
        void DeviceEstimation();
        void CdromRipStateChange();
        void CdromRipMediaError();
        void CdromBurnStateChange();
        void CdromBurnMediaError();
        void CdromBurnError();
        void LibraryConnect();
        void LibraryDisconnect();
        void FolderScanStateChange();
        void StringCollectionChange();
        void MediaCollectionMediaAdded();
        void MediaCollectionMediaRemoved();
    }

    /// <summary>
    /// Every delegate here takes nothing. In the type library each delegate's parameters match its
    /// event's, so a handler written against this stub has no new state, position or key code to
    /// read.
    /// </summary>
    public delegate void _WMPOCXEvents_OpenStateChangeEventHandler();
    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler();
    public delegate void _WMPOCXEvents_AudioLanguageChangeEventHandler();
    public delegate void _WMPOCXEvents_StatusChangeEventHandler();
    public delegate void _WMPOCXEvents_ScriptCommandEventHandler();
    public delegate void _WMPOCXEvents_NewStreamEventHandler();
    public delegate void _WMPOCXEvents_DisconnectEventHandler();
    public delegate void _WMPOCXEvents_BufferingEventHandler();
    public delegate void _WMPOCXEvents_ErrorEventHandler();
    public delegate void _WMPOCXEvents_WarningEventHandler();
    public delegate void _WMPOCXEvents_EndOfStreamEventHandler();
    public delegate void _WMPOCXEvents_PositionChangeEventHandler();
    public delegate void _WMPOCXEvents_MarkerHitEventHandler();
    public delegate void _WMPOCXEvents_DurationUnitChangeEventHandler();
    public delegate void _WMPOCXEvents_CdromMediaChangeEventHandler();
    public delegate void _WMPOCXEvents_PlaylistChangeEventHandler();
    public delegate void _WMPOCXEvents_CurrentPlaylistChangeEventHandler();
    public delegate void _WMPOCXEvents_CurrentPlaylistItemAvailableEventHandler();
    public delegate void _WMPOCXEvents_MediaChangeEventHandler();
    public delegate void _WMPOCXEvents_CurrentMediaItemAvailableEventHandler();
    public delegate void _WMPOCXEvents_CurrentItemChangeEventHandler();
    public delegate void _WMPOCXEvents_MediaCollectionChangeEventHandler();
    public delegate void _WMPOCXEvents_MediaCollectionAttributeStringAddedEventHandler();
    public delegate void _WMPOCXEvents_MediaCollectionAttributeStringRemovedEventHandler();
    public delegate void _WMPOCXEvents_MediaCollectionAttributeStringChangedEventHandler();
    public delegate void _WMPOCXEvents_PlaylistCollectionChangeEventHandler();
    public delegate void _WMPOCXEvents_PlaylistCollectionPlaylistAddedEventHandler();
    public delegate void _WMPOCXEvents_PlaylistCollectionPlaylistRemovedEventHandler();
    public delegate void _WMPOCXEvents_PlaylistCollectionPlaylistSetAsDeletedEventHandler();
    public delegate void _WMPOCXEvents_ModeChangeEventHandler();
    public delegate void _WMPOCXEvents_MediaErrorEventHandler();
    public delegate void _WMPOCXEvents_OpenPlaylistSwitchEventHandler();
    public delegate void _WMPOCXEvents_DomainChangeEventHandler();
    public delegate void _WMPOCXEvents_SwitchedToPlayerApplicationEventHandler();
    public delegate void _WMPOCXEvents_SwitchedToControlEventHandler();
    public delegate void _WMPOCXEvents_PlayerDockedStateChangeEventHandler();
    public delegate void _WMPOCXEvents_PlayerReconnectEventHandler();
    public delegate void _WMPOCXEvents_ClickEventHandler();
    public delegate void _WMPOCXEvents_DoubleClickEventHandler();
    public delegate void _WMPOCXEvents_KeyDownEventHandler();
    public delegate void _WMPOCXEvents_KeyPressEventHandler();
    public delegate void _WMPOCXEvents_KeyUpEventHandler();
    public delegate void _WMPOCXEvents_MouseDownEventHandler();
    public delegate void _WMPOCXEvents_MouseMoveEventHandler();
    public delegate void _WMPOCXEvents_MouseUpEventHandler();
    public delegate void _WMPOCXEvents_DeviceConnectEventHandler();
    public delegate void _WMPOCXEvents_DeviceDisconnectEventHandler();
    public delegate void _WMPOCXEvents_DeviceStatusChangeEventHandler();
    public delegate void _WMPOCXEvents_DeviceSyncStateChangeEventHandler();
    public delegate void _WMPOCXEvents_DeviceSyncErrorEventHandler();
    public delegate void _WMPOCXEvents_CreatePartnershipCompleteEventHandler();
    public delegate void _WMPOCXEvents_DeviceEstimationEventHandler();
    public delegate void _WMPOCXEvents_CdromRipStateChangeEventHandler();
    public delegate void _WMPOCXEvents_CdromRipMediaErrorEventHandler();
    public delegate void _WMPOCXEvents_CdromBurnStateChangeEventHandler();
    public delegate void _WMPOCXEvents_CdromBurnMediaErrorEventHandler();
    public delegate void _WMPOCXEvents_CdromBurnErrorEventHandler();
    public delegate void _WMPOCXEvents_LibraryConnectEventHandler();
    public delegate void _WMPOCXEvents_LibraryDisconnectEventHandler();
    public delegate void _WMPOCXEvents_FolderScanStateChangeEventHandler();
    public delegate void _WMPOCXEvents_StringCollectionChangeEventHandler();
    public delegate void _WMPOCXEvents_MediaCollectionMediaAddedEventHandler();
    public delegate void _WMPOCXEvents_MediaCollectionMediaRemovedEventHandler();

    /// <summary>
    /// _WMPOCXEvents as .NET events, as the providers offer them.
    /// </summary>
    public interface _WMPOCXEvents_Event
    {
        event _WMPOCXEvents_OpenStateChangeEventHandler OpenStateChange;
        event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;
        event _WMPOCXEvents_AudioLanguageChangeEventHandler AudioLanguageChange;
        event _WMPOCXEvents_StatusChangeEventHandler StatusChange;
        event _WMPOCXEvents_ScriptCommandEventHandler ScriptCommand;
        event _WMPOCXEvents_NewStreamEventHandler NewStream;
        event _WMPOCXEvents_DisconnectEventHandler Disconnect;
        event _WMPOCXEvents_BufferingEventHandler Buffering;
        event _WMPOCXEvents_ErrorEventHandler Error;
        event _WMPOCXEvents_WarningEventHandler Warning;
        event _WMPOCXEvents_EndOfStreamEventHandler EndOfStream;
        event _WMPOCXEvents_PositionChangeEventHandler PositionChange;
        event _WMPOCXEvents_MarkerHitEventHandler MarkerHit;
        event _WMPOCXEvents_DurationUnitChangeEventHandler DurationUnitChange;
        event _WMPOCXEvents_CdromMediaChangeEventHandler CdromMediaChange;
        event _WMPOCXEvents_PlaylistChangeEventHandler PlaylistChange;
        event _WMPOCXEvents_CurrentPlaylistChangeEventHandler CurrentPlaylistChange;
        event _WMPOCXEvents_CurrentPlaylistItemAvailableEventHandler CurrentPlaylistItemAvailable;
        event _WMPOCXEvents_MediaChangeEventHandler MediaChange;
        event _WMPOCXEvents_CurrentMediaItemAvailableEventHandler CurrentMediaItemAvailable;
        event _WMPOCXEvents_CurrentItemChangeEventHandler CurrentItemChange;
        event _WMPOCXEvents_MediaCollectionChangeEventHandler MediaCollectionChange;
        event _WMPOCXEvents_MediaCollectionAttributeStringAddedEventHandler MediaCollectionAttributeStringAdded;
        event _WMPOCXEvents_MediaCollectionAttributeStringRemovedEventHandler MediaCollectionAttributeStringRemoved;
        event _WMPOCXEvents_MediaCollectionAttributeStringChangedEventHandler MediaCollectionAttributeStringChanged;
        event _WMPOCXEvents_PlaylistCollectionChangeEventHandler PlaylistCollectionChange;
        event _WMPOCXEvents_PlaylistCollectionPlaylistAddedEventHandler PlaylistCollectionPlaylistAdded;
        event _WMPOCXEvents_PlaylistCollectionPlaylistRemovedEventHandler PlaylistCollectionPlaylistRemoved;
        event _WMPOCXEvents_PlaylistCollectionPlaylistSetAsDeletedEventHandler PlaylistCollectionPlaylistSetAsDeleted;
        event _WMPOCXEvents_ModeChangeEventHandler ModeChange;
        event _WMPOCXEvents_MediaErrorEventHandler MediaError;
        event _WMPOCXEvents_OpenPlaylistSwitchEventHandler OpenPlaylistSwitch;
        event _WMPOCXEvents_DomainChangeEventHandler DomainChange;
        event _WMPOCXEvents_SwitchedToPlayerApplicationEventHandler SwitchedToPlayerApplication;
        event _WMPOCXEvents_SwitchedToControlEventHandler SwitchedToControl;
        event _WMPOCXEvents_PlayerDockedStateChangeEventHandler PlayerDockedStateChange;
        event _WMPOCXEvents_PlayerReconnectEventHandler PlayerReconnect;
        event _WMPOCXEvents_ClickEventHandler Click;
        event _WMPOCXEvents_DoubleClickEventHandler DoubleClick;
        event _WMPOCXEvents_KeyDownEventHandler KeyDown;
        event _WMPOCXEvents_KeyPressEventHandler KeyPress;
        event _WMPOCXEvents_KeyUpEventHandler KeyUp;
        event _WMPOCXEvents_MouseDownEventHandler MouseDown;
        event _WMPOCXEvents_MouseMoveEventHandler MouseMove;
        event _WMPOCXEvents_MouseUpEventHandler MouseUp;
        event _WMPOCXEvents_DeviceConnectEventHandler DeviceConnect;
        event _WMPOCXEvents_DeviceDisconnectEventHandler DeviceDisconnect;
        event _WMPOCXEvents_DeviceStatusChangeEventHandler DeviceStatusChange;
        event _WMPOCXEvents_DeviceSyncStateChangeEventHandler DeviceSyncStateChange;
        event _WMPOCXEvents_DeviceSyncErrorEventHandler DeviceSyncError;
        event _WMPOCXEvents_CreatePartnershipCompleteEventHandler CreatePartnershipComplete;
        event _WMPOCXEvents_DeviceEstimationEventHandler DeviceEstimation;
        event _WMPOCXEvents_CdromRipStateChangeEventHandler CdromRipStateChange;
        event _WMPOCXEvents_CdromRipMediaErrorEventHandler CdromRipMediaError;
        event _WMPOCXEvents_CdromBurnStateChangeEventHandler CdromBurnStateChange;
        event _WMPOCXEvents_CdromBurnMediaErrorEventHandler CdromBurnMediaError;
        event _WMPOCXEvents_CdromBurnErrorEventHandler CdromBurnError;
        event _WMPOCXEvents_LibraryConnectEventHandler LibraryConnect;
        event _WMPOCXEvents_LibraryDisconnectEventHandler LibraryDisconnect;
        event _WMPOCXEvents_FolderScanStateChangeEventHandler FolderScanStateChange;
        event _WMPOCXEvents_StringCollectionChangeEventHandler StringCollectionChange;
        event _WMPOCXEvents_MediaCollectionMediaAddedEventHandler MediaCollectionMediaAdded;
        event _WMPOCXEvents_MediaCollectionMediaRemovedEventHandler MediaCollectionMediaRemoved;
    }

    /// <summary>
    /// Sink a provider advises for one handler: it calls the delegate set for its event.
    /// </summary>
    public sealed class _WMPOCXEvents_SinkHelper : _WMPOCXEvents
    {
        public int m_dwCookie;
        public _WMPOCXEvents_OpenStateChangeEventHandler m_OpenStateChangeDelegate;
        public _WMPOCXEvents_PlayStateChangeEventHandler m_PlayStateChangeDelegate;
        public _WMPOCXEvents_AudioLanguageChangeEventHandler m_AudioLanguageChangeDelegate;
        public _WMPOCXEvents_StatusChangeEventHandler m_StatusChangeDelegate;
        public _WMPOCXEvents_ScriptCommandEventHandler m_ScriptCommandDelegate;
        public _WMPOCXEvents_NewStreamEventHandler m_NewStreamDelegate;
        public _WMPOCXEvents_DisconnectEventHandler m_DisconnectDelegate;
        public _WMPOCXEvents_BufferingEventHandler m_BufferingDelegate;
        public _WMPOCXEvents_ErrorEventHandler m_ErrorDelegate;
        public _WMPOCXEvents_WarningEventHandler m_WarningDelegate;
        public _WMPOCXEvents_EndOfStreamEventHandler m_EndOfStreamDelegate;
        public _WMPOCXEvents_PositionChangeEventHandler m_PositionChangeDelegate;
        public _WMPOCXEvents_MarkerHitEventHandler m_MarkerHitDelegate;
        public _WMPOCXEvents_DurationUnitChangeEventHandler m_DurationUnitChangeDelegate;
        public _WMPOCXEvents_CdromMediaChangeEventHandler m_CdromMediaChangeDelegate;
        public _WMPOCXEvents_PlaylistChangeEventHandler m_PlaylistChangeDelegate;
        public _WMPOCXEvents_CurrentPlaylistChangeEventHandler m_CurrentPlaylistChangeDelegate;
        public _WMPOCXEvents_CurrentPlaylistItemAvailableEventHandler m_CurrentPlaylistItemAvailableDelegate;
        public _WMPOCXEvents_MediaChangeEventHandler m_MediaChangeDelegate;
        public _WMPOCXEvents_CurrentMediaItemAvailableEventHandler m_CurrentMediaItemAvailableDelegate;
        public _WMPOCXEvents_CurrentItemChangeEventHandler m_CurrentItemChangeDelegate;
        public _WMPOCXEvents_MediaCollectionChangeEventHandler m_MediaCollectionChangeDelegate;
        public _WMPOCXEvents_MediaCollectionAttributeStringAddedEventHandler m_MediaCollectionAttributeStringAddedDelegate;
        public _WMPOCXEvents_MediaCollectionAttributeStringRemovedEventHandler m_MediaCollectionAttributeStringRemovedDelegate;
        public _WMPOCXEvents_MediaCollectionAttributeStringChangedEventHandler m_MediaCollectionAttributeStringChangedDelegate;
        public _WMPOCXEvents_PlaylistCollectionChangeEventHandler m_PlaylistCollectionChangeDelegate;
        public _WMPOCXEvents_PlaylistCollectionPlaylistAddedEventHandler m_PlaylistCollectionPlaylistAddedDelegate;
        public _WMPOCXEvents_PlaylistCollectionPlaylistRemovedEventHandler m_PlaylistCollectionPlaylistRemovedDelegate;
        public _WMPOCXEvents_PlaylistCollectionPlaylistSetAsDeletedEventHandler m_PlaylistCollectionPlaylistSetAsDeletedDelegate;
        public _WMPOCXEvents_ModeChangeEventHandler m_ModeChangeDelegate;
        public _WMPOCXEvents_MediaErrorEventHandler m_MediaErrorDelegate;
        public _WMPOCXEvents_OpenPlaylistSwitchEventHandler m_OpenPlaylistSwitchDelegate;
        public _WMPOCXEvents_DomainChangeEventHandler m_DomainChangeDelegate;
        public _WMPOCXEvents_SwitchedToPlayerApplicationEventHandler m_SwitchedToPlayerApplicationDelegate;
        public _WMPOCXEvents_SwitchedToControlEventHandler m_SwitchedToControlDelegate;
        public _WMPOCXEvents_PlayerDockedStateChangeEventHandler m_PlayerDockedStateChangeDelegate;
        public _WMPOCXEvents_PlayerReconnectEventHandler m_PlayerReconnectDelegate;
        public _WMPOCXEvents_ClickEventHandler m_ClickDelegate;
        public _WMPOCXEvents_DoubleClickEventHandler m_DoubleClickDelegate;
        public _WMPOCXEvents_KeyDownEventHandler m_KeyDownDelegate;
        public _WMPOCXEvents_KeyPressEventHandler m_KeyPressDelegate;
        public _WMPOCXEvents_KeyUpEventHandler m_KeyUpDelegate;
        public _WMPOCXEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _WMPOCXEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _WMPOCXEvents_MouseUpEventHandler m_MouseUpDelegate;
        public _WMPOCXEvents_DeviceConnectEventHandler m_DeviceConnectDelegate;
        public _WMPOCXEvents_DeviceDisconnectEventHandler m_DeviceDisconnectDelegate;
        public _WMPOCXEvents_DeviceStatusChangeEventHandler m_DeviceStatusChangeDelegate;
        public _WMPOCXEvents_DeviceSyncStateChangeEventHandler m_DeviceSyncStateChangeDelegate;
        public _WMPOCXEvents_DeviceSyncErrorEventHandler m_DeviceSyncErrorDelegate;
        public _WMPOCXEvents_CreatePartnershipCompleteEventHandler m_CreatePartnershipCompleteDelegate;
        public _WMPOCXEvents_DeviceEstimationEventHandler m_DeviceEstimationDelegate;
        public _WMPOCXEvents_CdromRipStateChangeEventHandler m_CdromRipStateChangeDelegate;
        public _WMPOCXEvents_CdromRipMediaErrorEventHandler m_CdromRipMediaErrorDelegate;
        public _WMPOCXEvents_CdromBurnStateChangeEventHandler m_CdromBurnStateChangeDelegate;
        public _WMPOCXEvents_CdromBurnMediaErrorEventHandler m_CdromBurnMediaErrorDelegate;
        public _WMPOCXEvents_CdromBurnErrorEventHandler m_CdromBurnErrorDelegate;
        public _WMPOCXEvents_LibraryConnectEventHandler m_LibraryConnectDelegate;
        public _WMPOCXEvents_LibraryDisconnectEventHandler m_LibraryDisconnectDelegate;
        public _WMPOCXEvents_FolderScanStateChangeEventHandler m_FolderScanStateChangeDelegate;
        public _WMPOCXEvents_StringCollectionChangeEventHandler m_StringCollectionChangeDelegate;
        public _WMPOCXEvents_MediaCollectionMediaAddedEventHandler m_MediaCollectionMediaAddedDelegate;
        public _WMPOCXEvents_MediaCollectionMediaRemovedEventHandler m_MediaCollectionMediaRemovedDelegate;

        /// <summary>
        /// With empty argument lists these methods have nothing to pass on. In the type library
        /// each sink method hands its event's arguments to the delegate.
        /// </summary>
        public void OpenStateChange() { m_OpenStateChangeDelegate?.Invoke(); }
        public void PlayStateChange() { m_PlayStateChangeDelegate?.Invoke(); }
        public void AudioLanguageChange() { m_AudioLanguageChangeDelegate?.Invoke(); }
        public void StatusChange() { m_StatusChangeDelegate?.Invoke(); }
        public void ScriptCommand() { m_ScriptCommandDelegate?.Invoke(); }
        public void NewStream() { m_NewStreamDelegate?.Invoke(); }
        public void Disconnect() { m_DisconnectDelegate?.Invoke(); }
        public void Buffering() { m_BufferingDelegate?.Invoke(); }
        public void Error() { m_ErrorDelegate?.Invoke(); }
        public void Warning() { m_WarningDelegate?.Invoke(); }
        public void EndOfStream() { m_EndOfStreamDelegate?.Invoke(); }
        public void PositionChange() { m_PositionChangeDelegate?.Invoke(); }
        public void MarkerHit() { m_MarkerHitDelegate?.Invoke(); }
        public void DurationUnitChange() { m_DurationUnitChangeDelegate?.Invoke(); }
        public void CdromMediaChange() { m_CdromMediaChangeDelegate?.Invoke(); }
        public void PlaylistChange() { m_PlaylistChangeDelegate?.Invoke(); }
        public void CurrentPlaylistChange() { m_CurrentPlaylistChangeDelegate?.Invoke(); }
        public void CurrentPlaylistItemAvailable() { m_CurrentPlaylistItemAvailableDelegate?.Invoke(); }
        public void MediaChange() { m_MediaChangeDelegate?.Invoke(); }
        public void CurrentMediaItemAvailable() { m_CurrentMediaItemAvailableDelegate?.Invoke(); }
        public void CurrentItemChange() { m_CurrentItemChangeDelegate?.Invoke(); }
        public void MediaCollectionChange() { m_MediaCollectionChangeDelegate?.Invoke(); }
        public void MediaCollectionAttributeStringAdded() { m_MediaCollectionAttributeStringAddedDelegate?.Invoke(); }
        public void MediaCollectionAttributeStringRemoved() { m_MediaCollectionAttributeStringRemovedDelegate?.Invoke(); }
        public void MediaCollectionAttributeStringChanged() { m_MediaCollectionAttributeStringChangedDelegate?.Invoke(); }
        public void PlaylistCollectionChange() { m_PlaylistCollectionChangeDelegate?.Invoke(); }
        public void PlaylistCollectionPlaylistAdded() { m_PlaylistCollectionPlaylistAddedDelegate?.Invoke(); }
        public void PlaylistCollectionPlaylistRemoved() { m_PlaylistCollectionPlaylistRemovedDelegate?.Invoke(); }
        public void PlaylistCollectionPlaylistSetAsDeleted() { m_PlaylistCollectionPlaylistSetAsDeletedDelegate?.Invoke(); }
        public void ModeChange() { m_ModeChangeDelegate?.Invoke(); }
        public void MediaError() { m_MediaErrorDelegate?.Invoke(); }
        public void OpenPlaylistSwitch() { m_OpenPlaylistSwitchDelegate?.Invoke(); }
        public void DomainChange() { m_DomainChangeDelegate?.Invoke(); }
        public void SwitchedToPlayerApplication() { m_SwitchedToPlayerApplicationDelegate?.Invoke(); }
        public void SwitchedToControl() { m_SwitchedToControlDelegate?.Invoke(); }
        public void PlayerDockedStateChange() { m_PlayerDockedStateChangeDelegate?.Invoke(); }
        public void PlayerReconnect() { m_PlayerReconnectDelegate?.Invoke(); }
        public void Click() { m_ClickDelegate?.Invoke(); }
        public void DoubleClick() { m_DoubleClickDelegate?.Invoke(); }
        public void KeyDown() { m_KeyDownDelegate?.Invoke(); }
        public void KeyPress() { m_KeyPressDelegate?.Invoke(); }
        public void KeyUp() { m_KeyUpDelegate?.Invoke(); }
        public void MouseDown() { m_MouseDownDelegate?.Invoke(); }
        public void MouseMove() { m_MouseMoveDelegate?.Invoke(); }
        public void MouseUp() { m_MouseUpDelegate?.Invoke(); }
        public void DeviceConnect() { m_DeviceConnectDelegate?.Invoke(); }
        public void DeviceDisconnect() { m_DeviceDisconnectDelegate?.Invoke(); }
        public void DeviceStatusChange() { m_DeviceStatusChangeDelegate?.Invoke(); }
        public void DeviceSyncStateChange() { m_DeviceSyncStateChangeDelegate?.Invoke(); }
        public void DeviceSyncError() { m_DeviceSyncErrorDelegate?.Invoke(); }
        public void CreatePartnershipComplete() { m_CreatePartnershipCompleteDelegate?.Invoke(); }
        public void DeviceEstimation() { m_DeviceEstimationDelegate?.Invoke(); }
        public void CdromRipStateChange() { m_CdromRipStateChangeDelegate?.Invoke(); }
        public void CdromRipMediaError() { m_CdromRipMediaErrorDelegate?.Invoke(); }
        public void CdromBurnStateChange() { m_CdromBurnStateChangeDelegate?.Invoke(); }
        public void CdromBurnMediaError() { m_CdromBurnMediaErrorDelegate?.Invoke(); }
        public void CdromBurnError() { m_CdromBurnErrorDelegate?.Invoke(); }
        public void LibraryConnect() { m_LibraryConnectDelegate?.Invoke(); }
        public void LibraryDisconnect() { m_LibraryDisconnectDelegate?.Invoke(); }
        public void FolderScanStateChange() { m_FolderScanStateChangeDelegate?.Invoke(); }
        public void StringCollectionChange() { m_StringCollectionChangeDelegate?.Invoke(); }
        public void MediaCollectionMediaAdded() { m_MediaCollectionMediaAddedDelegate?.Invoke(); }
        public void MediaCollectionMediaRemoved() { m_MediaCollectionMediaRemovedDelegate?.Invoke(); }
    }

    /// <summary>
    /// Events of the player core. The player calls these on each sink advised on its
    /// connection point for this interface.
    /// </summary>
    [Guid("D84CCA96-CCE2-11D2-9ECC-0000F8085981")]
    public interface _WMPCoreEvents
    {
        /// <summary>
        /// As with _WMPOCXEvents, these take no arguments in this stub. The type library's core
        /// events carry them, such as a new state for PlayStateChange. The type library also gives
        /// this interface the dispatch-interface marking and the per-member DispIds that this stub
        /// lacks.
        /// </summary>
        void OpenStateChange();
        void PlayStateChange();
        void AudioLanguageChange();
        void StatusChange();
        void ScriptCommand();
        void NewStream();
        void Disconnect();
        void Buffering();
        void Error();
        void Warning();
        void EndOfStream();
        void PositionChange();
        void MarkerHit();
        void DurationUnitChange();
        void CdromMediaChange();
        void PlaylistChange();
        void CurrentPlaylistChange();
        void CurrentPlaylistItemAvailable();
        void MediaChange();
        void CurrentMediaItemAvailable();
        void CurrentItemChange();
        void MediaCollectionChange();
        void MediaCollectionAttributeStringAdded();
        void MediaCollectionAttributeStringRemoved();
        void MediaCollectionAttributeStringChanged();
        void PlaylistCollectionChange();
        void PlaylistCollectionPlaylistAdded();
        void PlaylistCollectionPlaylistRemoved();
        void PlaylistCollectionPlaylistSetAsDeleted();
        void ModeChange();
        void MediaError();
        void OpenPlaylistSwitch();
        void DomainChange();
        void StringCollectionChange();
        void MediaCollectionMediaAdded();
        void MediaCollectionMediaRemoved();
    }

    /// <summary>
    /// These delegates take nothing here. In the type library they take the same parameters as
    /// their core events.
    /// </summary>
    public delegate void _WMPCoreEvents_OpenStateChangeEventHandler();
    public delegate void _WMPCoreEvents_PlayStateChangeEventHandler();
    public delegate void _WMPCoreEvents_AudioLanguageChangeEventHandler();
    public delegate void _WMPCoreEvents_StatusChangeEventHandler();
    public delegate void _WMPCoreEvents_ScriptCommandEventHandler();
    public delegate void _WMPCoreEvents_NewStreamEventHandler();
    public delegate void _WMPCoreEvents_DisconnectEventHandler();
    public delegate void _WMPCoreEvents_BufferingEventHandler();
    public delegate void _WMPCoreEvents_ErrorEventHandler();
    public delegate void _WMPCoreEvents_WarningEventHandler();
    public delegate void _WMPCoreEvents_EndOfStreamEventHandler();
    public delegate void _WMPCoreEvents_PositionChangeEventHandler();
    public delegate void _WMPCoreEvents_MarkerHitEventHandler();
    public delegate void _WMPCoreEvents_DurationUnitChangeEventHandler();
    public delegate void _WMPCoreEvents_CdromMediaChangeEventHandler();
    public delegate void _WMPCoreEvents_PlaylistChangeEventHandler();
    public delegate void _WMPCoreEvents_CurrentPlaylistChangeEventHandler();
    public delegate void _WMPCoreEvents_CurrentPlaylistItemAvailableEventHandler();
    public delegate void _WMPCoreEvents_MediaChangeEventHandler();
    public delegate void _WMPCoreEvents_CurrentMediaItemAvailableEventHandler();
    public delegate void _WMPCoreEvents_CurrentItemChangeEventHandler();
    public delegate void _WMPCoreEvents_MediaCollectionChangeEventHandler();
    public delegate void _WMPCoreEvents_MediaCollectionAttributeStringAddedEventHandler();
    public delegate void _WMPCoreEvents_MediaCollectionAttributeStringRemovedEventHandler();
    public delegate void _WMPCoreEvents_MediaCollectionAttributeStringChangedEventHandler();
    public delegate void _WMPCoreEvents_PlaylistCollectionChangeEventHandler();
    public delegate void _WMPCoreEvents_PlaylistCollectionPlaylistAddedEventHandler();
    public delegate void _WMPCoreEvents_PlaylistCollectionPlaylistRemovedEventHandler();
    public delegate void _WMPCoreEvents_PlaylistCollectionPlaylistSetAsDeletedEventHandler();
    public delegate void _WMPCoreEvents_ModeChangeEventHandler();
    public delegate void _WMPCoreEvents_MediaErrorEventHandler();
    public delegate void _WMPCoreEvents_OpenPlaylistSwitchEventHandler();
    public delegate void _WMPCoreEvents_DomainChangeEventHandler();
    public delegate void _WMPCoreEvents_StringCollectionChangeEventHandler();
    public delegate void _WMPCoreEvents_MediaCollectionMediaAddedEventHandler();
    public delegate void _WMPCoreEvents_MediaCollectionMediaRemovedEventHandler();

    /// <summary>
    /// _WMPCoreEvents as .NET events, as the providers offer them.
    /// </summary>
    public interface _WMPCoreEvents_Event
    {
        event _WMPCoreEvents_OpenStateChangeEventHandler OpenStateChange;
        event _WMPCoreEvents_PlayStateChangeEventHandler PlayStateChange;
        event _WMPCoreEvents_AudioLanguageChangeEventHandler AudioLanguageChange;
        event _WMPCoreEvents_StatusChangeEventHandler StatusChange;
        event _WMPCoreEvents_ScriptCommandEventHandler ScriptCommand;
        event _WMPCoreEvents_NewStreamEventHandler NewStream;
        event _WMPCoreEvents_DisconnectEventHandler Disconnect;
        event _WMPCoreEvents_BufferingEventHandler Buffering;
        event _WMPCoreEvents_ErrorEventHandler Error;
        event _WMPCoreEvents_WarningEventHandler Warning;
        event _WMPCoreEvents_EndOfStreamEventHandler EndOfStream;
        event _WMPCoreEvents_PositionChangeEventHandler PositionChange;
        event _WMPCoreEvents_MarkerHitEventHandler MarkerHit;
        event _WMPCoreEvents_DurationUnitChangeEventHandler DurationUnitChange;
        event _WMPCoreEvents_CdromMediaChangeEventHandler CdromMediaChange;
        event _WMPCoreEvents_PlaylistChangeEventHandler PlaylistChange;
        event _WMPCoreEvents_CurrentPlaylistChangeEventHandler CurrentPlaylistChange;
        event _WMPCoreEvents_CurrentPlaylistItemAvailableEventHandler CurrentPlaylistItemAvailable;
        event _WMPCoreEvents_MediaChangeEventHandler MediaChange;
        event _WMPCoreEvents_CurrentMediaItemAvailableEventHandler CurrentMediaItemAvailable;
        event _WMPCoreEvents_CurrentItemChangeEventHandler CurrentItemChange;
        event _WMPCoreEvents_MediaCollectionChangeEventHandler MediaCollectionChange;
        event _WMPCoreEvents_MediaCollectionAttributeStringAddedEventHandler MediaCollectionAttributeStringAdded;
        event _WMPCoreEvents_MediaCollectionAttributeStringRemovedEventHandler MediaCollectionAttributeStringRemoved;
        event _WMPCoreEvents_MediaCollectionAttributeStringChangedEventHandler MediaCollectionAttributeStringChanged;
        event _WMPCoreEvents_PlaylistCollectionChangeEventHandler PlaylistCollectionChange;
        event _WMPCoreEvents_PlaylistCollectionPlaylistAddedEventHandler PlaylistCollectionPlaylistAdded;
        event _WMPCoreEvents_PlaylistCollectionPlaylistRemovedEventHandler PlaylistCollectionPlaylistRemoved;
        event _WMPCoreEvents_PlaylistCollectionPlaylistSetAsDeletedEventHandler PlaylistCollectionPlaylistSetAsDeleted;
        event _WMPCoreEvents_ModeChangeEventHandler ModeChange;
        event _WMPCoreEvents_MediaErrorEventHandler MediaError;
        event _WMPCoreEvents_OpenPlaylistSwitchEventHandler OpenPlaylistSwitch;
        event _WMPCoreEvents_DomainChangeEventHandler DomainChange;
        event _WMPCoreEvents_StringCollectionChangeEventHandler StringCollectionChange;
        event _WMPCoreEvents_MediaCollectionMediaAddedEventHandler MediaCollectionMediaAdded;
        event _WMPCoreEvents_MediaCollectionMediaRemovedEventHandler MediaCollectionMediaRemoved;
    }

    /// <summary>
    /// Sink a provider advises for one handler: it calls the delegate set for its event.
    /// </summary>
    public sealed class _WMPCoreEvents_SinkHelper : _WMPCoreEvents
    {
        public int m_dwCookie;
        public _WMPCoreEvents_OpenStateChangeEventHandler m_OpenStateChangeDelegate;
        public _WMPCoreEvents_PlayStateChangeEventHandler m_PlayStateChangeDelegate;
        public _WMPCoreEvents_AudioLanguageChangeEventHandler m_AudioLanguageChangeDelegate;
        public _WMPCoreEvents_StatusChangeEventHandler m_StatusChangeDelegate;
        public _WMPCoreEvents_ScriptCommandEventHandler m_ScriptCommandDelegate;
        public _WMPCoreEvents_NewStreamEventHandler m_NewStreamDelegate;
        public _WMPCoreEvents_DisconnectEventHandler m_DisconnectDelegate;
        public _WMPCoreEvents_BufferingEventHandler m_BufferingDelegate;
        public _WMPCoreEvents_ErrorEventHandler m_ErrorDelegate;
        public _WMPCoreEvents_WarningEventHandler m_WarningDelegate;
        public _WMPCoreEvents_EndOfStreamEventHandler m_EndOfStreamDelegate;
        public _WMPCoreEvents_PositionChangeEventHandler m_PositionChangeDelegate;
        public _WMPCoreEvents_MarkerHitEventHandler m_MarkerHitDelegate;
        public _WMPCoreEvents_DurationUnitChangeEventHandler m_DurationUnitChangeDelegate;
        public _WMPCoreEvents_CdromMediaChangeEventHandler m_CdromMediaChangeDelegate;
        public _WMPCoreEvents_PlaylistChangeEventHandler m_PlaylistChangeDelegate;
        public _WMPCoreEvents_CurrentPlaylistChangeEventHandler m_CurrentPlaylistChangeDelegate;
        public _WMPCoreEvents_CurrentPlaylistItemAvailableEventHandler m_CurrentPlaylistItemAvailableDelegate;
        public _WMPCoreEvents_MediaChangeEventHandler m_MediaChangeDelegate;
        public _WMPCoreEvents_CurrentMediaItemAvailableEventHandler m_CurrentMediaItemAvailableDelegate;
        public _WMPCoreEvents_CurrentItemChangeEventHandler m_CurrentItemChangeDelegate;
        public _WMPCoreEvents_MediaCollectionChangeEventHandler m_MediaCollectionChangeDelegate;
        public _WMPCoreEvents_MediaCollectionAttributeStringAddedEventHandler m_MediaCollectionAttributeStringAddedDelegate;
        public _WMPCoreEvents_MediaCollectionAttributeStringRemovedEventHandler m_MediaCollectionAttributeStringRemovedDelegate;
        public _WMPCoreEvents_MediaCollectionAttributeStringChangedEventHandler m_MediaCollectionAttributeStringChangedDelegate;
        public _WMPCoreEvents_PlaylistCollectionChangeEventHandler m_PlaylistCollectionChangeDelegate;
        public _WMPCoreEvents_PlaylistCollectionPlaylistAddedEventHandler m_PlaylistCollectionPlaylistAddedDelegate;
        public _WMPCoreEvents_PlaylistCollectionPlaylistRemovedEventHandler m_PlaylistCollectionPlaylistRemovedDelegate;
        public _WMPCoreEvents_PlaylistCollectionPlaylistSetAsDeletedEventHandler m_PlaylistCollectionPlaylistSetAsDeletedDelegate;
        public _WMPCoreEvents_ModeChangeEventHandler m_ModeChangeDelegate;
        public _WMPCoreEvents_MediaErrorEventHandler m_MediaErrorDelegate;
        public _WMPCoreEvents_OpenPlaylistSwitchEventHandler m_OpenPlaylistSwitchDelegate;
        public _WMPCoreEvents_DomainChangeEventHandler m_DomainChangeDelegate;
        public _WMPCoreEvents_StringCollectionChangeEventHandler m_StringCollectionChangeDelegate;
        public _WMPCoreEvents_MediaCollectionMediaAddedEventHandler m_MediaCollectionMediaAddedDelegate;
        public _WMPCoreEvents_MediaCollectionMediaRemovedEventHandler m_MediaCollectionMediaRemovedDelegate;

        public void OpenStateChange() { m_OpenStateChangeDelegate?.Invoke(); }
        public void PlayStateChange() { m_PlayStateChangeDelegate?.Invoke(); }
        public void AudioLanguageChange() { m_AudioLanguageChangeDelegate?.Invoke(); }
        public void StatusChange() { m_StatusChangeDelegate?.Invoke(); }
        public void ScriptCommand() { m_ScriptCommandDelegate?.Invoke(); }
        public void NewStream() { m_NewStreamDelegate?.Invoke(); }
        public void Disconnect() { m_DisconnectDelegate?.Invoke(); }
        public void Buffering() { m_BufferingDelegate?.Invoke(); }
        public void Error() { m_ErrorDelegate?.Invoke(); }
        public void Warning() { m_WarningDelegate?.Invoke(); }
        public void EndOfStream() { m_EndOfStreamDelegate?.Invoke(); }
        public void PositionChange() { m_PositionChangeDelegate?.Invoke(); }
        public void MarkerHit() { m_MarkerHitDelegate?.Invoke(); }
        public void DurationUnitChange() { m_DurationUnitChangeDelegate?.Invoke(); }
        public void CdromMediaChange() { m_CdromMediaChangeDelegate?.Invoke(); }
        public void PlaylistChange() { m_PlaylistChangeDelegate?.Invoke(); }
        public void CurrentPlaylistChange() { m_CurrentPlaylistChangeDelegate?.Invoke(); }
        public void CurrentPlaylistItemAvailable() { m_CurrentPlaylistItemAvailableDelegate?.Invoke(); }
        public void MediaChange() { m_MediaChangeDelegate?.Invoke(); }
        public void CurrentMediaItemAvailable() { m_CurrentMediaItemAvailableDelegate?.Invoke(); }
        public void CurrentItemChange() { m_CurrentItemChangeDelegate?.Invoke(); }
        public void MediaCollectionChange() { m_MediaCollectionChangeDelegate?.Invoke(); }
        public void MediaCollectionAttributeStringAdded() { m_MediaCollectionAttributeStringAddedDelegate?.Invoke(); }
        public void MediaCollectionAttributeStringRemoved() { m_MediaCollectionAttributeStringRemovedDelegate?.Invoke(); }
        public void MediaCollectionAttributeStringChanged() { m_MediaCollectionAttributeStringChangedDelegate?.Invoke(); }
        public void PlaylistCollectionChange() { m_PlaylistCollectionChangeDelegate?.Invoke(); }
        public void PlaylistCollectionPlaylistAdded() { m_PlaylistCollectionPlaylistAddedDelegate?.Invoke(); }
        public void PlaylistCollectionPlaylistRemoved() { m_PlaylistCollectionPlaylistRemovedDelegate?.Invoke(); }
        public void PlaylistCollectionPlaylistSetAsDeleted() { m_PlaylistCollectionPlaylistSetAsDeletedDelegate?.Invoke(); }
        public void ModeChange() { m_ModeChangeDelegate?.Invoke(); }
        public void MediaError() { m_MediaErrorDelegate?.Invoke(); }
        public void OpenPlaylistSwitch() { m_OpenPlaylistSwitchDelegate?.Invoke(); }
        public void DomainChange() { m_DomainChangeDelegate?.Invoke(); }
        public void StringCollectionChange() { m_StringCollectionChangeDelegate?.Invoke(); }
        public void MediaCollectionMediaAdded() { m_MediaCollectionMediaAddedDelegate?.Invoke(); }
        public void MediaCollectionMediaRemoved() { m_MediaCollectionMediaRemovedDelegate?.Invoke(); }
    }

    /// <summary>
    /// Events of a regional button of a player skin. The player calls these on each sink advised on its
    /// connection point for this interface.
    /// </summary>
    [Guid("50FC8D31-67AC-11D3-BD4C-00C04F6EA5AE")]
    public interface IWMPRegionalButtonEvents
    {
        void onblur();
        void onfocus();
        void onclick();
        void ondblclick();
        void onmousedown();
        void onmouseup();
        void onmousemove();
        void onmouseover();
        void onmouseout();
        void onkeypress();
        void onkeydown();
        void onkeyup();
    }

    public delegate void IWMPRegionalButtonEvents_onblurEventHandler();
    public delegate void IWMPRegionalButtonEvents_onfocusEventHandler();
    public delegate void IWMPRegionalButtonEvents_onclickEventHandler();
    public delegate void IWMPRegionalButtonEvents_ondblclickEventHandler();
    public delegate void IWMPRegionalButtonEvents_onmousedownEventHandler();
    public delegate void IWMPRegionalButtonEvents_onmouseupEventHandler();
    public delegate void IWMPRegionalButtonEvents_onmousemoveEventHandler();
    public delegate void IWMPRegionalButtonEvents_onmouseoverEventHandler();
    public delegate void IWMPRegionalButtonEvents_onmouseoutEventHandler();
    public delegate void IWMPRegionalButtonEvents_onkeypressEventHandler();
    public delegate void IWMPRegionalButtonEvents_onkeydownEventHandler();
    public delegate void IWMPRegionalButtonEvents_onkeyupEventHandler();

    /// <summary>
    /// IWMPRegionalButtonEvents as .NET events, as the providers offer them.
    /// </summary>
    public interface IWMPRegionalButtonEvents_Event
    {
        event IWMPRegionalButtonEvents_onblurEventHandler onblur;
        event IWMPRegionalButtonEvents_onfocusEventHandler onfocus;
        event IWMPRegionalButtonEvents_onclickEventHandler onclick;
        event IWMPRegionalButtonEvents_ondblclickEventHandler ondblclick;
        event IWMPRegionalButtonEvents_onmousedownEventHandler onmousedown;
        event IWMPRegionalButtonEvents_onmouseupEventHandler onmouseup;
        event IWMPRegionalButtonEvents_onmousemoveEventHandler onmousemove;
        event IWMPRegionalButtonEvents_onmouseoverEventHandler onmouseover;
        event IWMPRegionalButtonEvents_onmouseoutEventHandler onmouseout;
        event IWMPRegionalButtonEvents_onkeypressEventHandler onkeypress;
        event IWMPRegionalButtonEvents_onkeydownEventHandler onkeydown;
        event IWMPRegionalButtonEvents_onkeyupEventHandler onkeyup;
    }

    /// <summary>
    /// Sink a provider advises for one handler: it calls the delegate set for its event.
    /// </summary>
    public sealed class IWMPRegionalButtonEvents_SinkHelper : IWMPRegionalButtonEvents
    {
        public int m_dwCookie;
        public IWMPRegionalButtonEvents_onblurEventHandler m_onblurDelegate;
        public IWMPRegionalButtonEvents_onfocusEventHandler m_onfocusDelegate;
        public IWMPRegionalButtonEvents_onclickEventHandler m_onclickDelegate;
        public IWMPRegionalButtonEvents_ondblclickEventHandler m_ondblclickDelegate;
        public IWMPRegionalButtonEvents_onmousedownEventHandler m_onmousedownDelegate;
        public IWMPRegionalButtonEvents_onmouseupEventHandler m_onmouseupDelegate;
        public IWMPRegionalButtonEvents_onmousemoveEventHandler m_onmousemoveDelegate;
        public IWMPRegionalButtonEvents_onmouseoverEventHandler m_onmouseoverDelegate;
        public IWMPRegionalButtonEvents_onmouseoutEventHandler m_onmouseoutDelegate;
        public IWMPRegionalButtonEvents_onkeypressEventHandler m_onkeypressDelegate;
        public IWMPRegionalButtonEvents_onkeydownEventHandler m_onkeydownDelegate;
        public IWMPRegionalButtonEvents_onkeyupEventHandler m_onkeyupDelegate;

        public void onblur() { m_onblurDelegate?.Invoke(); }
        public void onfocus() { m_onfocusDelegate?.Invoke(); }
        public void onclick() { m_onclickDelegate?.Invoke(); }
        public void ondblclick() { m_ondblclickDelegate?.Invoke(); }
        public void onmousedown() { m_onmousedownDelegate?.Invoke(); }
        public void onmouseup() { m_onmouseupDelegate?.Invoke(); }
        public void onmousemove() { m_onmousemoveDelegate?.Invoke(); }
        public void onmouseover() { m_onmouseoverDelegate?.Invoke(); }
        public void onmouseout() { m_onmouseoutDelegate?.Invoke(); }
        public void onkeypress() { m_onkeypressDelegate?.Invoke(); }
        public void onkeydown() { m_onkeydownDelegate?.Invoke(); }
        public void onkeyup() { m_onkeyupDelegate?.Invoke(); }
    }

    /// <summary>
    /// Events of a button control of a player skin. The player calls these on each sink advised on its
    /// connection point for this interface.
    /// </summary>
    [Guid("BB17FFF7-1692-4555-918A-6AF7BFACEDD2")]
    public interface IWMPButtonCtrlEvents
    {
        void onclick();
    }

    public delegate void IWMPButtonCtrlEvents_onclickEventHandler();

    /// <summary>
    /// IWMPButtonCtrlEvents as .NET events, as the providers offer them.
    /// </summary>
    public interface IWMPButtonCtrlEvents_Event
    {
        event IWMPButtonCtrlEvents_onclickEventHandler onclick;
    }

    /// <summary>
    /// Events of the video control of a player skin (src/WMPLib/AxWMPLib.cs has its sink; no
    /// provider looks it up).
    /// </summary>
    public interface IWMPVideoCtrlEvents
    {
        /// <summary>
        /// This interface has no Guid in this stub, unlike the type library, which gives every
        /// interface one. A connection point lookup by its Guid has nothing to find here.
        /// </summary>
        void onvideoend();
        void onvideostart();
    }

    public delegate void IWMPVideoCtrlEvents_onvideoendEventHandler();
    public delegate void IWMPVideoCtrlEvents_onvideostartEventHandler();
}
