/*
 * Drives the machine's ghost, a particle cloud, and its voice from the machine's state changes.
 * FrameUpdate runs every frame, making the cloud wander around Machine.MachineTargetPos and easing
 * it there through SmoothApproach. The speed, distance and elasticity fields it uses are rewritten
 * per state by MachineStateChanged. ActivateGhost and DeactivateGhost share _isGhostActive and
 * _voiceLoop with PlayMachineAudio and RepeatMachineAudio, which chain clips from whatever group
 * _machineAudioGroup names when each clip is due.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BlockingFiveNamespace;
using DarkTonic.MasterAudio;
using Invert.StateMachine;
using UnityEngine;
using uFrame.MVVM;
using UniRx;
using uFrame.Attributes;
using ParticlePlayground;
using DG.Tweening;

namespace BlockingFiveNamespace {
    public class MachineView : MachineViewBase {
        	
	    public PlaygroundParticlesC MachineParticles;
	
		public PlaygroundParticlesC InstructorParticles;
		
		private PlaygroundParticlesC _ghostParticles;
		
		private Vector3 _pastFollowerPosition;
		
		private Vector3 _pastTargetPosition;
		
		private Vector3 _ghostPosition;
		
		private bool _isGhostActive;
		
		private float _ghostSpeed;
		
		/// <summary>
		/// Wander span per axis: the offset runs from minus to plus half of it, so 3 gives -1.5 to
		/// 1.5.
		/// </summary>
		private float _ghostDistance;
		
		/// <summary>
		/// Follow rate for SmoothApproach; higher values close the gap to the target faster.
		/// </summary>
		private float _ghostElastic;
		
		/// <summary>
		/// Cleared by every state change and set again only by some states; the Winline timer
		/// checks it.
		/// </summary>
		private bool _isSameState;
		
		private string _machineAudioGroup;
		
		// DeactivateGhost counts it up, so a voice loop begun before stops at its next clip.
		private int _voiceLoop;
		
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);   
        }
        public override void Bind() {
            base.Bind();
        }
        public override void KernelLoaded() {
            base.KernelLoaded();
            
		this.UpdateAsObservable().Subscribe(_ => FrameUpdate());
		
		_ghostSpeed = 0.8f;
		
		_ghostDistance = 3f;
		
		_ghostElastic = 3f;
        }
        
		
		private void FrameUpdate()
		{
			// Each axis ping-pongs at its own rate, 0.9, 0.8 and 0.7 of the speed, so the path is
			// not one straight back-and-forth line; subtracting half the distance centres each
			// axis on the target.
			_ghostPosition = new Vector3(Mathf.PingPong(Time.time * _ghostSpeed * 0.9f, _ghostDistance) - _ghostDistance * 0.5f,
			                             Mathf.PingPong(Time.time * _ghostSpeed * 0.8f, _ghostDistance) - _ghostDistance * 0.5f,
			                             Mathf.PingPong(Time.time * _ghostSpeed * 0.7f, _ghostDistance)- _ghostDistance * 0.5f);
			
			_ghostPosition += Machine.MachineTargetPos;
			
			_pastFollowerPosition = _ghostParticles.transform.position;
		
			// The past target equals this frame's target, so SmoothApproach gets zero velocity and
			// only eases the cloud from where it is toward the target by exp(-t).
			_pastTargetPosition = _ghostPosition;
			
			// With elastic 3 at 60 frames a second, t is about 3.001/60 = 0.05 and exp(-0.05) is
			// about 0.951, so each frame closes about 4.9% of the gap.
			_ghostParticles.transform.position = SmoothApproach(_pastFollowerPosition, _pastTargetPosition, _ghostPosition,
			                                                    _ghostElastic + 0.001f);
		}
		
		
		/// <summary>
		/// Follows a moving target: v is the target's motion per unit of t, the follower's offset
		/// from the old target plus v decays by exp(-t), and the result adds that to the target
		/// less v. A larger speed or frame time gives a tighter follow.
		/// </summary>
		Vector3 SmoothApproach(Vector3 pastPosition, Vector3 pastTargetPosition, Vector3 targetPosition, float speed)
		{
			var t = Time.deltaTime * speed;
			
			// A frame without time (t = 0) has no velocity, so the cloud stays where it is.
			var v = t > 0 ? (targetPosition - pastTargetPosition) / t : Vector3.zero;
			
			var f = pastPosition - pastTargetPosition + v;

			return targetPosition - v + f * Mathf.Exp(-t);
		}
		
		
		private IEnumerator ActivateGhost()
		{
			// Returns at once while active, so MacSetup deactivates first to restart it.
			if(_isGhostActive) yield break;
			
			_isGhostActive = true;
			
			// Captured before the waits: if DeactivateGhost runs meanwhile, the counter moves on
			// and the PlayMachineAudio call at the end is dropped, even when a newer activation
			// has set the flag again.
			var voiceLoop = _voiceLoop;
			
			// Game picks MachineParticles at bus pitch 1, Tutorial picks InstructorParticles at
			// 0.7; other modes keep the previous cloud and pitch.
			if(Machine.Game.GameMode == GameModes.Game)
			{
				_ghostParticles = MachineParticles;
				
				MasterAudio.ChangeBusPitch("Machine", 1f);
			}
			else if(Machine.Game.GameMode == GameModes.Tutorial)
			{
				_ghostParticles = InstructorParticles;
				
				MasterAudio.ChangeBusPitch("Machine", 0.7f);
			}
			
			while(!_ghostParticles.IsReady())
				yield return null;
			
			// A sphere point of radius 0.5 flattened to y = 0, so the start target lies in the
			// ground plane within 0.5 of the origin.
			var startTargetPos = UnityEngine.Random.onUnitSphere * 0.5f;
			
			Machine.MachineTargetPos = new Vector3(startTargetPos.x, 0, startTargetPos.z);
			
			_ghostParticles.emit = true;
			
			_ghostParticles.loop = true;
			
			_ghostParticles.particleTimescale = 1f;
			
			while(!MasterAudio.SoundsReady)
				yield return null;
			
			// This runs only after the sounds are ready. Idle is the group unless a state handler
			// has set one meanwhile (MacSetup sets Match right after StartCoroutine); if the waits
			// finish at once, that handler overrides Idle for the next repeat.
			if(string.IsNullOrEmpty(_machineAudioGroup))
				_machineAudioGroup = "Idle";
			
			PlayMachineAudio(_machineAudioGroup, voiceLoop);
		}
		
		
		/// <summary>
		/// Clearing the flag ends the voice loop: PlayMachineAudio and RepeatMachineAudio both
		/// return early when it is false. Counting up _voiceLoop keeps the loop ended when the
		/// ghost is activated again before its pending clip or repeat is over.
		/// </summary>
		private void DeactivateGhost()
		{
			_isGhostActive = false;
			
			_voiceLoop++;
			
			_ghostParticles.emit = false;
			
			_machineAudioGroup = string.Empty;
		}
		
		
		/// <summary>
		/// Plays one clip of the group at the cloud's transform and, if it played, asks for a
		/// repeat when it ends, passing the same counter on. A failed play or a group outside the
		/// switch, such as an empty one, schedules nothing, so the loop stops.
		/// </summary>
		private void PlayMachineAudio(string audiogroup, int voiceLoop)
		{
			if(!_isGhostActive || voiceLoop != _voiceLoop) return;
			
			switch(audiogroup)
			{
			case "Idle":
				var idleResult = MasterAudio.PlaySound3DAtTransform("IdleMachine_v", _ghostParticles.transform);
				
				if(idleResult.SoundPlayed)
					idleResult.ActingVariation.SoundFinished += () => RepeatMachineAudio(voiceLoop);
			break;
			case "Match":
				var matchResult = MasterAudio.PlaySound3DAtTransform("MatchMachine_v", _ghostParticles.transform);
				
				if(matchResult.SoundPlayed)
					matchResult.ActingVariation.SoundFinished += () => RepeatMachineAudio(voiceLoop);
			break;
			case "Happy":
				var happyResult = MasterAudio.PlaySound3DAtTransform("HappyMachine_v", _ghostParticles.transform);

				if(happyResult.SoundPlayed)
					happyResult.ActingVariation.SoundFinished += () => RepeatMachineAudio(voiceLoop);
			break;
			case "Angry":
				var angryResult = MasterAudio.PlaySound3DAtTransform("AngryMachine_v", _ghostParticles.transform);

				if(angryResult.SoundPlayed)
					angryResult.ActingVariation.SoundFinished += () => RepeatMachineAudio(voiceLoop);
			break;
			case "Fear":
				var fearResult = MasterAudio.PlaySound3DAtTransform("FearMachine_v", _ghostParticles.transform);

				if(fearResult.SoundPlayed)
					fearResult.ActingVariation.SoundFinished += () => RepeatMachineAudio(voiceLoop);
			break;
			}
		}
		
		
		private void RepeatMachineAudio(int voiceLoop)
		{
			// Only the flag is checked here; a stale counter is caught in PlayMachineAudio when
			// the timer fires.
			if(!_isGhostActive) return;
			
			var repeatDelay = RandomFromDistribution.RandomRangeLinear(0, 2, -0.3f);
			
			// The group is read when the timer fires, so a state that sets _machineAudioGroup
			// during the pause changes the next clip.
			Observable.Timer(TimeSpan.FromSeconds(repeatDelay))
				.Subscribe(_ => PlayMachineAudio(_machineAudioGroup, voiceLoop));
		}
		
		
        public override void MachineStateChanged(State state) {
        	
        	// Only Idle, Move, Block, Panic and Winline set it back to true.
        	_isSameState = false;
        	
			if (state is MacIdle)
			{
				_isSameState = true;
				
				StartCoroutine(ActivateGhost());
				
				DOTween.To(() => _ghostParticles.scale, x => _ghostParticles.scale = x, 1f, 1f);
				
				if(_ghostParticles != null)
					_ghostParticles.particleTimescale = 0.5f;
				
				_ghostSpeed = 0.8f;
				
				_ghostDistance = 4f;
				
				_ghostElastic = 3f;
			}
			else if (state is MacSetup)
			{
				_ghostSpeed = 0.5f;
				
				_ghostDistance = 0.5f;
				
				_ghostElastic = 2f;
				
				// Deactivating clears the flag so ActivateGhost can run again, and moves the
				// counter on, ending the previous voice loop.
				DeactivateGhost();
				
				StartCoroutine(ActivateGhost());
				
				_machineAudioGroup = "Match";
			}	
			else if (state is MacThink)
			{
				DOTween.To(() => _ghostParticles.scale, x => _ghostParticles.scale = x, 0.5f, 2f);
				
				if(_ghostParticles != null)
					_ghostParticles.particleTimescale = 1f;
				
				_machineAudioGroup = "Match";
				
				_ghostSpeed = 0.5f;
				
				_ghostDistance = 0.5f;
				
				_ghostElastic = 2f;
			
				StartCoroutine(SetupMachine());
			}
			else if (state is MacSeek)
			{
				if(_ghostParticles != null)
					_ghostParticles.particleTimescale = 1f;
				
				_ghostSpeed = 1f;
				
				_ghostDistance = 1f;
				
				_ghostElastic = 2f;
			}
			else if (state is MacMove)
			{
				_isSameState = true;
				
				if(_ghostParticles != null)
					_ghostParticles.particleTimescale = 1.5f;
				
				// Speed 40 with distance 0.01 keeps the cloud almost on the target, and elastic 5
				// follows it closely.
				_ghostSpeed = 40f;
				
				_ghostDistance = 0.01f;
				
				_ghostElastic = 5f;
			}
			else if (state is MacBlock)
			{
				_isSameState = true;
				
				_machineAudioGroup = "Angry";
				
				if(_ghostParticles != null)
					_ghostParticles.particleTimescale = 1.5f;
				
				_ghostSpeed = 40f;
				
				_ghostDistance = 0.01f;
				
				_ghostElastic = 5f;
			}
			else if (state is MacWait)
			{
				DOTween.To(() => _ghostParticles.scale, x => _ghostParticles.scale = x, 0.5f, 2f);
				
				if(_ghostParticles != null)
					_ghostParticles.particleTimescale = 0.7f;
				
				_ghostSpeed = 0.2f;
				
				_ghostDistance = 0.2f;
				
				_ghostElastic = 1f;
			}
			else if (state is MacPanic)
			{
				_isSameState = true;
				
				_machineAudioGroup = "Fear";
				
				if(_ghostParticles != null)
					_ghostParticles.particleTimescale = 1.8f;
				
				_ghostSpeed = 3f;
				
				_ghostDistance = 2f;
				
				_ghostElastic = 4f;
			}
			else if (state is MacWinline)
			{
				_isSameState = true;
				
				if(Machine.Match.IsP1Turn)
				{
					_machineAudioGroup = "Angry";
					
					if(_ghostParticles != null)
						_ghostParticles.particleTimescale = 0.5f;
					
					_ghostSpeed = 0.3f;
					
					_ghostDistance = 0.5f;
					
					_ghostElastic = 0.5f;
				}
				else
				{
					_machineAudioGroup = "Happy";
					
					DOTween.To(() => _ghostParticles.scale, x => _ghostParticles.scale = x, 2f, 1f);
					
					if(_ghostParticles != null)
						_ghostParticles.particleTimescale = 1.3f;
					
					_ghostSpeed = 3f;
					
					_ghostDistance = 1.5f;
					
					_ghostElastic = 2.5f;
					
					// Five seconds on, the cloud settles back only if the latest state change set
					// _isSameState true.
					Observable.Timer(TimeSpan.FromSeconds(5))
						.Subscribe(x =>
						{
							if(_isSameState)
							{
								DOTween.To(() => _ghostParticles.scale, y => _ghostParticles.scale = y, 1f, 2f);
								
								if(_ghostParticles != null)
									_ghostParticles.particleTimescale = 1f;
								
								_ghostSpeed = 1f;
								
								_ghostDistance = 1f;
								
								_ghostElastic = 2f;
							}
						});
				}
			}
			else if (state is MacReview)
			{
				if(Machine.Game.IsWinnerP1)
				{
					_machineAudioGroup = "Angry";
					
					// Unlike the Winline timer, these fire whatever the state is then: the voice
					// returns to Idle and the cloud shrinks to half size.
					Observable.Timer(TimeSpan.FromSeconds(5))
						.Subscribe(_ =>
						{
							_machineAudioGroup = "Idle";
							
							DOTween.To(() => _ghostParticles.scale, x => _ghostParticles.scale = x, 0.5f, 2f);
						});
					
					if(_ghostParticles != null)
						_ghostParticles.particleTimescale = 0.7f;
					
					_ghostSpeed = 0.3f;
					
					_ghostDistance = 2.5f;
					
					_ghostElastic = 2f;
				}
				else
				{
					_machineAudioGroup = "Happy";
					
					Observable.Timer(TimeSpan.FromSeconds(5))
						.Subscribe(_ =>
						{
							_machineAudioGroup = "Idle";
							
							DOTween.To(() => _ghostParticles.scale, x => _ghostParticles.scale = x, 0.5f, 2f);
						});
					
					if(_ghostParticles != null)
						_ghostParticles.particleTimescale = 1.3f;
					
					_ghostSpeed = 2f;
					
					_ghostDistance = 2.5f;
					
					_ghostElastic = 4f;						
				}
			}
			else if (state is MacHide)
			{
				if(_ghostParticles != null)
					_ghostParticles.particleTimescale = 1f;
				
				// Stops emission and ends the voice; the motion values go back to those
				// KernelLoaded set.
				DeactivateGhost();
				
				_ghostSpeed = 0.8f;
				
				_ghostDistance = 3f;
				
				_ghostElastic = 3f;
			}
		}
		
		
		/// <summary>
		/// Polls each frame until the board reports updated, then runs the machine's setup move.
		/// </summary>
		private IEnumerator SetupMachine()
		{
			while(!Machine.Match.IsBoardUpdated)
				yield return null;
			
			ExecuteSetupMachineMove();
		}
    }
}
