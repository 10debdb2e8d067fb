/*
 * Connects the animation buttons to an AnimationTimer and drives the gearing preview with it. Each
 * tick rotates the pair's 2D fragments by the tick's speed, in the direction given by the timer's
 * Reverse flag, and then redraws the preview. The timer's start and stop events open and close one
 * document change set, so every rotation made during a run is grouped under the animation resource
 * name. Starting, stopping or stepping hides the intersection elements that IntersectionHandler
 * may have shown.
 */
using System;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Handles all animation related stuff.
    /// </summary>
    class AnimationHandler
    {
        private AnimationGearing _tempPair;
        private IntersectionHandler _intersectionHandler;
        private Controls _controls;
        private AnimationTimer _animationTimer;

        public AnimationHandler(Controls controls, AnimationGearing tempPair, IntersectionHandler intersectionHandler)
        {
            _tempPair = tempPair;
            _intersectionHandler = intersectionHandler;
            _controls = controls;
            // forward 
            _controls.StartForwardAnimationControl.Clicked += OnStartButtonClicked;
            _controls.StopForwardAnimationControl.Clicked += OnStopButtonClicked;
            // step by step
            _controls.NextStepAnimationControl.Clicked += OnNextStepButtonClicked;
            _controls.PreviousStepAnimationControl.Clicked += OnPreviousStepButtonClicked;

            _animationTimer = new AnimationTimer();
            _animationTimer.Tick += OnAnimationTick;
            _animationTimer.OnAnimationStart += OnAnimationStart;
            _animationTimer.OnAnimationStop += OnAnimationStop;
        }


        /// <summary>
        /// The handler acts only while the timer is running, so pressing stop on an idle animation
        /// does not hide intersection elements again.
        /// </summary>
        private void OnStopButtonClicked(object sender, BaseEventArgs e)
        {
            if (_animationTimer.IsRunning)
            {
                _animationTimer.StopIfEnabled();
                _intersectionHandler.HideIntersectionElements();
            }
        }


        private void OnStartButtonClicked(object sender, EventArgs e)
        {
            if (!_animationTimer.IsRunning)
            {
                // A forward start always clears Reverse, and each tick passes that flag to
                // Rotate2DFragments as the direction.
                _animationTimer.Reverse = false;
                // Intersections are hidden before Start is called; HideIntersectionElements opens
                // and closes its own change set.
                _intersectionHandler.HideIntersectionElements();
                _animationTimer.Start();
            }
        }

        private void OnPreviousStepButtonClicked(object sender, EventArgs e)
        {
            // The step handlers halt a running animation and hide intersections; they make no
            // rotation themselves.
            _animationTimer.StopIfEnabled();
            _intersectionHandler.HideIntersectionElements();
        }

        private void OnNextStepButtonClicked(object sender, EventArgs e)
        {
            _animationTimer.StopIfEnabled();
            _intersectionHandler.HideIntersectionElements();
        }

        private void OnAnimationTick(double speed)
        {
            CreateGearingCmd.Rotate2DFragments(_tempPair.Document, _tempPair.GearPair, _animationTimer.Reverse, speed);
            _controls.GearingPreviewControl.Redraw();
        }

        private void OnAnimationStart(object sender, EventArgs e)
        {
            // This change set stays open until OnAnimationStop calls EndChanges.
            _tempPair.Document.BeginChanges(Resources.IDS_GearingAnimation);
        }

        private void OnAnimationStop(object sender, EventArgs e)
        {
            _tempPair.Document.EndChanges();
        }

        /// <summary>
        /// Lets the owner end a running animation from outside the button handlers.
        /// </summary>
        public void Stop()
        {
            _animationTimer.StopIfEnabled();
        }
    }
}
