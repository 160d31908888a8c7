/*
 * Drives a top-down game camera whose aim point is GameCamera.LookAt. State changes, touch
 * gestures, the last-piece position and the menu spark all move that point, mostly through DOTween
 * tweens tagged "cam" (full pan) or "camY" (height only). Drags write LookAt directly after
 * killing the "cam" tween, and pinches change only its height. Each frame the point is clamped to
 * a box, and a hidden follower object eases toward it. The camera stays above the origin at the
 * follower's height and tilts toward the follower's ground point, so panning is a rotation and
 * zoom is a height change. Camera shake and particle bursts run alongside on timers and
 * coroutines.
 */
using CardboardKeep;
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using uFrame.MVVM;
using Invert.StateMachine;
using ParticlePlayground;
using System;
using System.Collections;
using UniRx;
using UnityEngine;

namespace BlockingFiveNamespace
{
    public class CameraView : CameraViewBase
    {
        /// <summary>
        /// Emitters that the coroutines below turn on at the short-circuit and win-line positions;
        /// every camera state change turns them off.
        /// </summary>
        public PlaygroundParticlesC ShortcircuitSmokeParticles;
        public PlaygroundParticlesC WinlineParticles;

        /// <summary>
        /// Hidden object that trails LookAt each frame; its height sets the camera height and its x
        /// and z set where the camera looks.
        /// </summary>
        private Transform _followerTransform;
        private Camera _camera;

        /// <summary>
        /// Follower and target positions from the start of the frame, fed to SmoothApproach.
        /// </summary>
        private Vector3 _pastFollowerPosition;
        private Vector3 _pastTargetPosition;

        /// <summary>
        /// Box that FrameUpdate clamps LookAt into each frame.
        /// </summary>
        private Vector3 _minBounds;
        private Vector3 _maxBounds;

        /// <summary>
        /// _normalPosY is the play height and _highPosY the raised height used by menu and
        /// short-circuit pans. _pinchY is the running height during a two-finger pinch, seeded from
        /// the camera's height when the pinch starts.
        /// </summary>
        private float _normalPosY;
        private float _highPosY;
        private float _pinchY;

        /// <summary>
        /// True between a one-finger drag start and its end; while it is set, state pans change
        /// only height and last-position pans are skipped, so the finger keeps control of x and z.
        /// </summary>
        private bool _isDragging;

        /// <summary>
        /// While a shake tween runs, FrameUpdate leaves the camera position alone so the shake is
        /// not overwritten.
        /// </summary>
        private bool _isShakingCamera;

        /// <summary>
        /// Helper object whose collider bounds are tested against FrustumCamera's view in
        /// CamLastPosP2Changed.
        /// </summary>
        private GameObject _lastPosObject;
        private BoxCollider _lastPosCollider;

        public GameObject FrustumCamera;
        /// <summary>
        /// Frustum planes of FrustumCamera, recomputed on each last-position check.
        /// </summary>
        private Plane[] _planes;
        public GameObject BehindCamera;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);

            _lastPosObject = new GameObject("LastPosObject");
            _lastPosCollider = _lastPosObject.AddComponent<BoxCollider>();
            // x and z may range over ±0.8 and height over 1 to 4.5; the menu's random point and
            // the spark pan are both pulled back into this box by FrameUpdate.
            _minBounds = new Vector3(-0.8f, 1f, -0.8f);
            _maxBounds = new Vector3(0.8f, 4.5f, 0.8f);
            _normalPosY = 1.6f;
            _highPosY = 2.1f;
        }

        public override void Bind()
        {
            base.Bind();
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();

            // The follower starts at the origin, so in the first frames the camera height eases up
            // from there toward the clamped LookAt rather than staying at the 1.6 set below.
            _camera = GetComponent<Camera>();
            _followerTransform = new GameObject("Follower").transform;
            BehindCamera.GetComponent<Camera>().backgroundColor = Color.black;

            transform.position = new Vector3(0, _normalPosY, 0);
            transform.rotation = Quaternion.Euler(90, 0, 0);

            GameCamera.LookAt = Vector3.zero;

            _pastFollowerPosition = Vector3.zero;
            _pastTargetPosition = Vector3.zero;

            GameCamera.DragSpeed = 3;
            GameCamera.PinchSpeed = 0.3f;

            // FrameUpdate runs every frame from here on.
            UpdateAsObservable().Subscribe(_ => FrameUpdate());
        }

        private void FrameUpdate()
        {
            // The clamp is applied to LookAt itself, so tweens, drags and pinches that aim outside
            // the box stop at its edge each frame.
            GameCamera.LookAt = new Vector3(Mathf.Clamp(GameCamera.LookAt.x, _minBounds.x, _maxBounds.x),
                                            Mathf.Clamp(GameCamera.LookAt.y, _minBounds.y, _maxBounds.y),
                                            Mathf.Clamp(GameCamera.LookAt.z, _minBounds.z, _maxBounds.z));

            // _pastTargetPosition gets the same clamped LookAt that is passed as the target, so in
            // SmoothApproach v is zero and each step is pure exponential decay. With deltaTime
            // 0.016 and DragSpeed 3, t is about 0.048 and the follower closes about 4.7% of its
            // remaining gap this frame.
            _pastFollowerPosition = _followerTransform.position;
            _pastTargetPosition = GameCamera.LookAt;

            // The 0.01 added to DragSpeed keeps the follower moving when the speed slider is set
            // to zero.
            _followerTransform.position = SmoothApproach(_pastFollowerPosition,
                                                        _pastTargetPosition,
                                                        GameCamera.LookAt,
                                                        GameCamera.DragSpeed + 0.01f);

            if (!_isShakingCamera)
            {
                // Only height is copied, so outside a shake the camera stays on the vertical axis
                // through the origin.
                transform.position = new Vector3(0, _followerTransform.position.y, 0);
            }
			// Aims at the follower's point on the ground plane: a follower at (0.5, 1.6, 0) gives
			// a view of (0.5, -1.6, 0), a slight tilt toward +x. Forward as the up hint keeps
			// world +z at the top of the screen, matching the straight-down start rotation.
			var view = new Vector3 (_followerTransform.position.x, 0, _followerTransform.position.z) - transform.position;
			transform.rotation = Quaternion.LookRotation (view, Vector3.forward);
        
        }

        /// <summary>
        /// Moves pastPosition toward targetPosition by exponential decay at rate speed, with f
        /// being the gap that decays by e^-t. If the target moved since the last frame, v (its
        /// travel per unit t) is added so the result lags a moving target less.
        /// </summary>
        private Vector3 SmoothApproach(Vector3 pastPosition, Vector3 pastTargetPosition, Vector3 targetPosition, float speed)
        {
	        float t = Time.deltaTime * speed;
	        // A frame without time (t = 0) has no velocity, so the follower stays where it is.
	        var v = t > 0 ? (targetPosition - pastTargetPosition) / t : Vector3.zero;
	        var f = pastPosition - pastTargetPosition + v;
	        return targetPosition - v + f * Mathf.Exp(-t);
        }

        public void DragSpeedValueChange(float value)
        {
            GameCamera.DragSpeed = value;
        }

        /// <summary>
        /// The vector's x is the delay in seconds and y is the shake duration. Zero means no shake,
        /// and CameraShakeOver writes zero back, so that reset does not start another shake.
        /// </summary>
        public override void CameraShakeActivatorChanged(Vector2 delayduration)
        {
            if (delayduration == Vector2.zero)
            {
                return;
            }
            Observable.Timer(TimeSpan.FromSeconds(delayduration.x)).Subscribe(_ =>
            {
                _isShakingCamera = true;
                // Strength scales with the follower's height, so a shake looks alike at every
                // zoom: at height 2.1, a factor of 0.1 gives 0.21 units.
                float strength = RandomFromDistribution.RandomRangeLinear(0.05f, 0.2f, 0f) *
                    _followerTransform.position.y;

                // Shakes the camera position with vibrato 20 and randomness 89, and calls
                // CameraShakeOver when the tween completes.
                _camera.DOShakePosition(delayduration.y, strength, 20, 89f).OnComplete(CameraShakeOver);

                StartCoroutine(ActivateShortcircuitSmokeParticles());
            });
        }

        /// <summary>
        /// Clearing the activator lets the next non-zero value start a new shake.
        /// </summary>
        private void CameraShakeOver()
        {
            _isShakingCamera = false;

            GameCamera.CameraShakeActivator = Vector2.zero;
        }

        /// <summary>
        /// Each camera state tweens LookAt over CamPanDuration. Full pans use the "cam" id so that
        /// later pans and drags can kill them; height-only moves use "camY".
        /// </summary>
        public override void CameraStateChanged(State state)
        {
            // Every state change turns both emitters off. The win-line state turns its emitter
            // back on below, and the shake timer restarts the short-circuit smoke.
            if (ShortcircuitSmokeParticles.emit)
            {
                ShortcircuitSmokeParticles.emit = false;
            }
            if (WinlineParticles.emit)
            {
                WinlineParticles.emit = false;
            }
            if (state is CamIdle)
            {
            }
            else if (state is CamMenu)
            {
                // The menu aims at a random point within 1.5 of the centre at the raised height,
                // for example (0.75, 2.1, -0.6); x and z values beyond 0.8 are cut back by the
                // per-frame clamp.
                Vector3 menuPos = UnityEngine.Random.insideUnitCircle * 1.5f;
                menuPos = new Vector3(menuPos.x, _highPosY, menuPos.y);
                DOTween.To(() => GameCamera.LookAt, x => GameCamera.LookAt = x, menuPos, GameCamera.CamPanDuration)
                    .SetEase(Ease.InOutQuad).SetId("cam");
            }
            else if (state is CamMatchintro)
            {
                Vector3 targetPos = new Vector3(0, _normalPosY, 0);
                DOTween.To(() => GameCamera.LookAt, x => GameCamera.LookAt = x, targetPos, GameCamera.CamPanDuration)
                    .SetEase(Ease.InOutQuad).SetId("cam");
            }
            else if (state is CamMatch)
            {
                // Only height returns to play level; x and z stay where the player left them.
                DOTween.ToAxis(() => GameCamera.LookAt, x => GameCamera.LookAt = x, _normalPosY, GameCamera.CamPanDuration, AxisConstraint.Y).SetId("camY");
            }
            else if (state is CamShortcircuit)
            {
                // Ending any "cam" pan first keeps two full-vector tweens from writing LookAt at
                // once.
                DOTween.Kill("cam");
                // During a drag only height rises, leaving the finger in charge of x and z.
                if (_isDragging)
                {
                    DOTween.ToAxis(() => GameCamera.LookAt, x => GameCamera.LookAt = x, _highPosY, GameCamera.CamPanDuration, AxisConstraint.Y).SetId("camY");
                }
                else
                {
                    Vector3 targetPos = new Vector3(GameCamera.ShortcircuitPosition.x, _highPosY, GameCamera.ShortcircuitPosition.z);
                    DOTween.To(() => GameCamera.LookAt, x => GameCamera.LookAt = x, targetPos, GameCamera.CamPanDuration)
                        .SetEase(Ease.InOutQuad).SetId("cam");
                }
            }
            else if (state is CamWinline)
            {
                DOTween.Kill("cam");
                StartCoroutine(ActivateWinlineParticles());
                // Height drops by 0.6 for each unit the current aim is off centre along its larger
                // axis. LookAt (0.5, y, -0.7) gives an offset of 0.7 and a height of 1.6 - 0.42 =
                // 1.18; at the 0.8 edge it is 1.12, still above the 1.0 floor.
                float offsetY = Math.Max(Math.Abs(GameCamera.LookAt.x), Math.Abs(GameCamera.LookAt.z));
                float targetPosY = _normalPosY - offsetY * 0.6f;
                if (_isDragging)
                {
                    DOTween.ToAxis(() => GameCamera.LookAt, x => GameCamera.LookAt = x, targetPosY, GameCamera.CamPanDuration, AxisConstraint.Y).SetId("camY");
                }
                else
                {
                    Vector3 targetPos = new Vector3(GameCamera.WinlinePosition.x, targetPosY, GameCamera.WinlinePosition.z);
                    DOTween.To(() => GameCamera.LookAt, x => GameCamera.LookAt = x, targetPos, GameCamera.CamPanDuration)
                        .SetEase(Ease.InOutQuad).SetId("cam");
                }
            }
            else if (state is CamReview)
            {
                DOTween.Kill("cam");
                // Review looks from three quarters of the height limit, 3.375, straight above the
                // centre.
                Vector3 targetPos = new Vector3(0, _maxBounds.y * 0.75f, 0);
                DOTween.To(() => GameCamera.LookAt, x => GameCamera.LookAt = x, targetPos, GameCamera.CamPanDuration)
                    .SetEase(Ease.InOutQuad).SetId("cam");
            }
        }

        /// <summary>
        /// Pans LookAt's x and z to pos while keeping the current height, with a duration chosen by
        /// visibility and distance.
        /// </summary>
        public override void CamLastPosP2Changed(Vector3 pos)
        {
            if (_isDragging)
            {
                return;
            }

            // Short-circuit and win-line pans take priority over this one.
            if (GameCamera.CameraState.StateMachine.CurrentState is CamShortcircuit ||
                GameCamera.CameraState.StateMachine.CurrentState is CamWinline)
            {
                return;
            }

            _lastPosObject.transform.position = pos;

            // The collider is enabled only for the test because Unity reports empty bounds for a
            // disabled collider; it is disabled again right after, so it is active only during
            // this check.
            _planes = GeometryUtility.CalculateFrustumPlanes(FrustumCamera.GetComponent<Camera>());
            _lastPosCollider.enabled = true;
            bool isContains = GeometryUtility.TestPlanesAABB(_planes, _lastPosCollider.bounds);
            _lastPosCollider.enabled = false;
            
            // The pan to the piece before stops, so the two do not move LookAt at once.
            DOTween.Kill("cam");
            Vector3 targetPos;
            // A visible point more than 0.3 away pans in 1.5 s, and a visible point within 0.3
            // drifts over 5 s. A point outside FrustumCamera's view pans fastest, in 1.1 s.
            if (isContains)
            {
                Vector3 planeLookAt = new Vector3(GameCamera.LookAt.x, 0, GameCamera.LookAt.z);
                if (Vector3.Distance(planeLookAt, pos) > 0.3f)
                {
                    targetPos = new Vector3(pos.x, GameCamera.LookAt.y, pos.z);
                    DOTween.To(() => GameCamera.LookAt, x => GameCamera.LookAt = x, targetPos, 1.5f)
                        .SetEase(Ease.InOutQuad).SetId("cam");
                }
                else
                {
                    targetPos = new Vector3(pos.x, GameCamera.LookAt.y, pos.z);
                    DOTween.To(() => GameCamera.LookAt, x => GameCamera.LookAt = x, targetPos, 5f)
                        .SetEase(Ease.InOutQuad).SetId("cam");
                }
            }
            else
            {
                targetPos = new Vector3(pos.x, GameCamera.LookAt.y, pos.z);
                DOTween.To(() => GameCamera.LookAt, x => GameCamera.LookAt = x, targetPos, 1.1f)
                    .SetEase(Ease.InOutQuad).SetId("cam");
            }
        }

        /// <summary>
        /// Only in the menu state: pans toward the spark's x and z over 5 s. The per-frame clamp
        /// raises the target height of 0 to the 1.0 floor, so the camera descends to its lowest
        /// height.
        /// </summary>
        public override void SparkPositionChanged(Vector3 sparkpos)
        {
            if (!(GameCamera.CameraState.StateMachine.CurrentState is CamMenu))
            {
                return;
            }
            DOTween.Kill("cam");
            Vector3 targetPos = new Vector3(sparkpos.x, 0, sparkpos.z);
            DOTween.To(() => GameCamera.LookAt, x => GameCamera.LookAt = x, targetPos, 5)
                .SetEase(Ease.InOutQuad).SetId("cam");
        }

        private IEnumerator ActivateShortcircuitSmokeParticles()
        {
            // Polls once per frame until the Playground system reports ready, then places it at
            // the short-circuit position and starts emitting.
            while (!ShortcircuitSmokeParticles.IsReady())
            {
                yield return null;
            }
            ShortcircuitSmokeParticles.particleSystemGameObject.transform.position = GameCamera.ShortcircuitPosition;
            ShortcircuitSmokeParticles.emit = true;
        }

        private IEnumerator ActivateWinlineParticles()
        {
            while (!WinlineParticles.IsReady())
            {
                yield return null;
            }
            WinlineParticles.particleSystemGameObject.transform.position = GameCamera.WinlinePosition;
            WinlineParticles.emit = true;
            SparklerManager.Emit("Winstar", GameCamera.WinlinePosition);
        }

        #region Event Handle

        /// <summary>
        /// Touch handlers are attached while the view is enabled. OnDisable and OnDestroy both
        /// detach them, and removing a handler that is not attached does nothing, so running both
        /// is fine.
        /// </summary>
        private void OnEnable()
        {
            EasyTouch.On_TouchStart += On_TouchStart;
            EasyTouch.On_DragStart += On_DragStart;
            EasyTouch.On_Drag += On_Drag;
            EasyTouch.On_DragEnd += On_DragEnd;
            EasyTouch.On_TouchStart2Fingers += On_TouchStart2Fingers;
            EasyTouch.On_TouchDown2Fingers += On_TouchDown2Fingers;
            EasyTouch.On_Cancel2Fingers += On_Cancel2Fingers;
            EasyTouch.On_PinchIn += On_PinchIn;
            EasyTouch.On_PinchOut += On_PinchOut;
        }

        private void OnDisable()
        {
            UnsubscribeEvent();
        }

        void OnDestroy()
        {
            UnsubscribeEvent();
        }

        void UnsubscribeEvent()
        {
            EasyTouch.On_TouchStart -= On_TouchStart;
            EasyTouch.On_DragStart -= On_DragStart;
            EasyTouch.On_Drag -= On_Drag;
            EasyTouch.On_DragEnd -= On_DragEnd;
            EasyTouch.On_TouchStart2Fingers -= On_TouchStart2Fingers;
            EasyTouch.On_TouchDown2Fingers -= On_TouchDown2Fingers;
            EasyTouch.On_Cancel2Fingers -= On_Cancel2Fingers;
            EasyTouch.On_PinchIn -= On_PinchIn;
            EasyTouch.On_PinchOut -= On_PinchOut;
        }

        private void On_TouchStart(Gesture gesture)
        {
            // A single touch re-enables dragging, but only while pinching is allowed.
            if (gesture.touchCount != 1)
            {
                return;
            }
            if (GameCamera != null && GameCamera.IsPinchAllowed)
            {
                GameCamera.IsDragAllowed = true;
            }
        }

        private void On_DragStart(Gesture gesture)
        {
            if (gesture.touchCount != 1 || !GameCamera.IsDragAllowed)
            {
                return;
            }
            // Stopping the "cam" pan hands LookAt to the finger, and _isDragging makes state and
            // last-position pans leave x and z alone.
            DOTween.Kill("cam");
            _isDragging = true;

            // Viewport coordinates (0 to 1) map to x = -2vx - 1 and z = -2vy - 1. Moving the
            // finger right or up therefore moves the aim the opposite way, 2 units per screen
            // width; for example, vx 0.5 gives x = -2.
            Vector3 tempPos = _camera.ScreenToViewportPoint(gesture.position);
            _position = new Vector3(-tempPos.x * 2 - 1, GameCamera.LookAt.y, -tempPos.y * 2 - 1);

            // Storing this offset makes _position - _deltaPosition equal the current LookAt, so
            // the aim does not jump when the drag begins.
            _deltaPosition = _position - GameCamera.LookAt;
        }

        private void On_Drag(Gesture gesture)
        {
            if (gesture.touchCount != 1 || !GameCamera.IsDragAllowed)
            {
                return;
            }
            Vector3 tempPos = _camera.ScreenToViewportPoint(gesture.position);
            _position = new Vector3(-tempPos.x * 2 - 1, GameCamera.LookAt.y, -tempPos.y * 2 - 1);
            // After a two-finger gesture ends with one finger still down, the offset is rebased on
            // the first drag frame, so the aim continues from where the two fingers left it.
            if (_newPivot)
            {
                _deltaPosition = _position - GameCamera.LookAt;
                _newPivot = false;
            }
            GameCamera.LookAt = _position - _deltaPosition;
        }

        private void On_DragEnd(Gesture gesture)
        {
            _isDragging = false;
            // A swipe longer than 50 also counts as a long drag.
            if (gesture.swipeLength > 50f)
            {
                ExecuteLongDragDetected();
            }
        }

        private void On_TouchStart2Fingers(Gesture gesture)
        {
            // Pinch height starts from the camera's actual height, which trails LookAt, so the
            // zoom begins from what is on screen.
            _pinchY = transform.position.y;


            // Uses the same viewport mapping and offset as a one-finger drag start, so a
            // two-finger pan begins without a jump.
            Vector3 tempPos = _camera.ScreenToViewportPoint(gesture.position);
            _position = new Vector3(-tempPos.x * 2 - 1, GameCamera.LookAt.y, -tempPos.y * 2 - 1);

            _deltaPosition = _position - GameCamera.LookAt;
        }

        private void On_TouchDown2Fingers(Gesture gesture)
        {
            Vector3 tempPos = _camera.ScreenToViewportPoint(gesture.position);
            _position = new Vector3(-tempPos.x * 2 - 1, GameCamera.LookAt.y, -tempPos.y * 2 - 1);
            // Two-finger movement pans x and z with the same mapping; the offset's y is zero, so
            // height is left to the pinch handlers.
            GameCamera.LookAt = _position - _deltaPosition;
        }

        private void On_Cancel2Fingers(Gesture gesture)
        {
            // Two fingers lifted with one still touching flags the next one-finger drag to rebase
            // its offset.
            if (gesture.touchCount > 0)
            {
                _newPivot = true;
            }
        }

        private void On_PinchIn(Gesture gesture)
        {
            if (!GameCamera.IsPinchAllowed)
            {
                return;
            }

            // The zoom step scales with frame time: deltaTime 0.016, deltaPinch 20 and PinchSpeed
            // 0.3 give 0.096. Pinching in raises the height, which zooms out, and the per-frame
            // clamp keeps LookAt between 1 and 4.5.
            float zoom = Time.deltaTime * gesture.deltaPinch * GameCamera.PinchSpeed;
            _pinchY += zoom;
            GameCamera.LookAt = new Vector3(GameCamera.LookAt.x, _pinchY, GameCamera.LookAt.z);
        }

        private void On_PinchOut(Gesture gesture)
        {
            if (!GameCamera.IsPinchAllowed)
            {
                return;
            }

            // Pinching out lowers the height by the same step, zooming in.
            float zoom = Time.deltaTime * gesture.deltaPinch * GameCamera.PinchSpeed;
            _pinchY -= zoom;
            GameCamera.LookAt = new Vector3(GameCamera.LookAt.x, _pinchY, GameCamera.LookAt.z);
        }
        #endregion
        /// <summary>
        /// Drag state: _position is the mapped touch point, _deltaPosition is its offset from
        /// LookAt at gesture start, and _newPivot asks the next one-finger drag to recompute that
        /// offset.
        /// </summary>
        private Vector3 _position;
        private Vector3 _deltaPosition;
        private bool _newPivot;
    }
}
