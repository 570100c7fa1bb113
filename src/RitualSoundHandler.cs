/*
 * Plays clip sequences on one AudioSource as an objective's state changes. PREEVENT, STARTED,
 * SLUMBERING, TRY_SOLVE_SUCCESS and TRY_SOLVE_FAIL each map to their own clip array, and other
 * states play nothing. The handler subscribes to the objective in Start. Each sequence is a
 * coroutine that plays its clips one after another, waiting out each clip's length. Starting a
 * sequence bumps a shared counter, so an older coroutine stops at its next loop check.
 */
using UnityEngine;
using System.Collections;

public class RitualSoundHandler : MonoBehaviour
{
    public ObjectiveBase _objective;

    [SerializeField, Header("Handles all the sound played for the different stages of an objective. Does not support multiple variations")]
    private AudioSource _source;
    public AudioClip[] _PreliminaryAudio;
    public AudioClip[] _OnBeganObjectiveClips;
    public AudioClip[] _OnPausedObjectiveClips;
    public AudioClip[] _OnFailedObjectiveClips;
    public AudioClip[] _OnSolvedObjectiveClips;
    /// <summary>
    /// Holds the number of the most recently started sequence. A coroutine keeps playing only while
    /// its own number matches.
    /// </summary>
    int _sequence;

    void Start()
    {
        _objective._OnObjectiveStateChange += _objective__OnObjectiveStateChange;
    }

    public void PlayPreliminaryAudio()
    {
        // A null or empty array starts nothing, so any sequence already playing continues.
        if (_PreliminaryAudio != null && _PreliminaryAudio.Length > 0)
        {
            StartCoroutine(PlaySoundSequence(_source, _PreliminaryAudio));
        }
    }

    private void _objective__OnObjectiveStateChange(ObjectiveBase.ObjectiveStates _state)
    {
        switch (_state)
        {
            case ObjectiveBase.ObjectiveStates.STARTED:
                if (_OnBeganObjectiveClips != null && _OnBeganObjectiveClips.Length != 0)
                {
                    StartCoroutine(PlaySoundSequence(_source, _OnBeganObjectiveClips));
                }
                break;
			case ObjectiveBase.ObjectiveStates.PREEVENT:
                PlayPreliminaryAudio();
				break;
            case ObjectiveBase.ObjectiveStates.SLUMBERING:
                if (_OnPausedObjectiveClips != null && _OnPausedObjectiveClips.Length != 0)
                {
                    StartCoroutine(PlaySoundSequence(_source, _OnPausedObjectiveClips));
                }
                break;
            case ObjectiveBase.ObjectiveStates.TRY_SOLVE_SUCCESS:
                if (_OnSolvedObjectiveClips != null && _OnSolvedObjectiveClips.Length != 0)
                {
                    StartCoroutine(PlaySoundSequence(_source, _OnSolvedObjectiveClips));
                }
                break;
            case ObjectiveBase.ObjectiveStates.TRY_SOLVE_FAIL:
                if (_OnFailedObjectiveClips != null && _OnFailedObjectiveClips.Length != 0)
                {
                    StartCoroutine(PlaySoundSequence(_source, _OnFailedObjectiveClips));
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The _source parameter hides the field of the same name; every caller here passes that field.
    /// </summary>
    private IEnumerator PlaySoundSequence(AudioSource _source, AudioClip[] _clips)
    {
        // Returning here, before the counter is bumped, leaves a running sequence uncancelled.
        if (_clips == null) { yield break; }

        // Numbering the sequences ends any older one at its next yield, and not this one.
        int sequence = ++_sequence;

        int i = 0;
        // A superseded coroutine reaches this check before its next Play, so it never plays
        // another clip. Its current clip was already replaced by the newer sequence's Play.
        while (i < _clips.Length && sequence == _sequence)
        {
            _source.clip = _clips[i];
            _source.Play();
            // WaitForSeconds counts scaled time. With clips of 2 s and 3 s, the second starts
            // after 2 s plus one frame.
            yield return new WaitForSeconds(_source.clip.length);

            i++;

            // After the last clip the coroutine ends at once, skipping the end-of-frame wait.
            if (i == _clips.Length) { yield break; }

            yield return new WaitForEndOfFrame();
        }
    }
}
