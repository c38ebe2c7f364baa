/*
 * Wraps one layer content object for a sign message and links content, layer and owning
 * SignMessage, so that edits are passed upward through IsModified and FrameCountChanged. A layer's
 * timeline is four consecutive phases: wait, load, show and exit. Their lengths and effects are
 * stored in the content. Draw maps an overall frame number onto a phase and a frame within it, and
 * GetPhaseOffsets turns the phase lengths into cumulative marks. SetPhaseEffect and SetFrameCount
 * keep effect and length consistent. Removing an effect zeroes its phase, a zero-length phase
 * loses its effect, and giving an empty phase an effect gives it Owner.FrameRate frames.
 */
namespace SolviTra
{
    public class MessageLayer
    {
        private bool m_IsVisible;

        private LayerContent m_LayerContent;

        private SignMessage m_Owner;

        /// <summary>
        /// Re-entrancy guard for SetPhaseEffect. That method calls SetFrameCount, which calls
        /// SetPhaseEffect back when it sets a count to zero.
        /// </summary>
        private bool SetPhaseEffect_Busy;

        public MessageLayer(LayerContent layerContent)
        {
            // The content is assigned through the property so that its Owner points back to this
            // layer; new layers start visible.
            this.LayerContent = layerContent;
            this.IsVisible = true;
        }

        public Elements ContentType
        {
            get
            {
                return this.LayerContent.Element;
            }
        }

        public int FrameCount
        {
            get { return this.LayerContent.FrameCount; }
        }

        /// <summary>
        /// Write-only. It forwards the flag to the owning message, which raises its Modified event;
        /// without an Owner the value is dropped.
        /// </summary>
        public bool IsModified
        {
            set
            {
                if (this.Owner != null)
                {
                    this.Owner.IsModified = value;
                }
            }
        }

        public bool IsVisible
        {
            get
            {
                return this.m_IsVisible;
            }
            set
            {
                this.m_IsVisible = value;
            }
        }

        public LayerContent LayerContent
        {
            get
            {
                return this.m_LayerContent;
            }
            set
            {
                this.m_LayerContent = value;
                // The value must be non-null, because its Owner is set here so the content can
                // reach this layer.
                this.m_LayerContent.Owner = this;
            }
        }

        public SignMessage Owner
        {
            get
            {
                return this.m_Owner;
            }
            set
            {
                this.m_Owner = value;
            }
        }

        /// <summary>
        /// Maps an overall frame number onto the phase it falls in and a frame within that phase,
        /// then asks the content to draw that into bitmap. Frame 0 always draws the design view.
        /// Phase ends are inclusive, so a boundary frame goes to the earlier phase.
        /// </summary>
        public void Draw(System.Drawing.Bitmap bitmap, int frame)
        {
            if (frame == 0)
            {
                this.LayerContent.Draw(bitmap, Phases.Design, 0);
            }
            else
            {
                // Example with Wait 10, Load 5, Show 20 and Exit 5: frame 12 gives Load frame 2,
                // frame 16 gives Show frame 1 (16-10-5) and frame 40 gives Exit frame 5. Frames 1
                // to 9, and frames from 41 on, draw nothing and leave the bitmap as it was.
                int phaseFrame = frame;
                if (phaseFrame >= this.LayerContent.WaitFrames)
                {
                    phaseFrame -= this.LayerContent.WaitFrames;
                    // With no load frames this branch is skipped even at phaseFrame 0, so such a
                    // layer starts directly in Show at frame 0.
                    if (this.LayerContent.LoadFrames > 0 && phaseFrame <= this.LayerContent.LoadFrames)
                    {
                        this.LayerContent.Draw(bitmap, Phases.Load, phaseFrame);
                    }
                    else
                    {
                        phaseFrame -= this.LayerContent.LoadFrames;
                        if (phaseFrame <= this.LayerContent.ShowFrames)
                        {
                            this.LayerContent.Draw(bitmap, Phases.Show, phaseFrame);
                        }
                        else
                        {
                            phaseFrame -= this.LayerContent.ShowFrames;
                            if (phaseFrame <= this.LayerContent.ExitFrames)
                            {
                                this.LayerContent.Draw(bitmap, Phases.Exit, phaseFrame);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// SetFrameCounts calls this; it passes the notice to the owner, which raises
        /// FramesChanged.
        /// </summary>
        public void FrameCountChanged()
        {
            if (this.Owner != null)
            {
                this.Owner.FrameCountChanged();
            }
        }

        /// <summary>
        /// Design and any other non-timed phase report 0 frames.
        /// </summary>
        public int GetFrameCount(Phases phase)
        {
            int result;
            switch (phase)
            {
                case Phases.Wait:
                    result = this.LayerContent.WaitFrames;
                    break;
                case Phases.Load:
                    result = this.LayerContent.LoadFrames;
                    break;
                case Phases.Show:
                    result = this.LayerContent.ShowFrames;
                    break;
                case Phases.Exit:
                    result = this.LayerContent.ExitFrames;
                    break;
                default:
                    result = 0;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Wait, and any phase other than Load, Show and Exit, has no effect and reports
        /// Effects.None.
        /// </summary>
        public Effects GetPhaseEffect(Phases phase)
        {
            Effects result;
            switch (phase)
            {
                case Phases.Load:
                    result = this.LayerContent.LoadEffect;
                    break;
                case Phases.Show:
                    result = this.LayerContent.ShowEffect;
                    break;
                case Phases.Exit:
                    result = this.LayerContent.ExitEffect;
                    break;
                default:
                    result = Effects.None;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Records a positive offset in the shared list unless it is already there. It returns the
        /// offset unchanged so the caller can keep accumulating.
        /// </summary>
        private int GetPhaseOffset(System.Collections.ArrayList phaseOffsets, int offset)
        {
            if (offset > 0 && phaseOffsets.IndexOf(offset) < 0)
            {
                phaseOffsets.Add(offset);
            }
            return offset;
        }

        /// <summary>
        /// Adds this layer's phase end marks as running totals of twice each phase length, skipping
        /// zero-length phases. Example: Wait 10, Load 5, Show 20, Exit 0 adds 20, 30 and 70. The
        /// list is shared across layers, so a mark that several layers produce appears once.
        /// </summary>
        public void GetPhaseOffsets(System.Collections.ArrayList phaseOffsets)
        {
            int offset = 0;
            if (this.LayerContent.WaitFrames > 0)
            {
                offset = this.GetPhaseOffset(phaseOffsets, offset + this.LayerContent.WaitFrames * 2);
            }
            if (this.LayerContent.LoadFrames > 0)
            {
                offset = this.GetPhaseOffset(phaseOffsets, offset + this.LayerContent.LoadFrames * 2);
            }
            if (this.LayerContent.ShowFrames > 0)
            {
                offset = this.GetPhaseOffset(phaseOffsets, offset + this.LayerContent.ShowFrames * 2);
            }
            if (this.LayerContent.ExitFrames > 0)
            {
                offset = this.GetPhaseOffset(phaseOffsets, offset + this.LayerContent.ExitFrames * 2);
            }
        }

        public StartAlign GetStartAlign()
        {
            return this.LayerContent.StartAlign;
        }

        /// <summary>
        /// Pairs phases[i] with counts[i], so counts must be at least as long as phases; non-timed
        /// phases are ignored. Unlike SetFrameCount, it notifies the owner once at the end and
        /// leaves effects unchanged.
        /// </summary>
        public void SetFrameCounts(Phases[] phases, int[] counts)
        {
            for (int i = 0; i < phases.Length; i++)
            {
                switch (phases[i])
                {
                    case Phases.Wait:
                        this.LayerContent.WaitFrames = counts[i];
                        break;
                    case Phases.Load:
                        this.LayerContent.LoadFrames = counts[i];
                        break;
                    case Phases.Show:
                        this.LayerContent.ShowFrames = counts[i];
                        break;
                    case Phases.Exit:
                        this.LayerContent.ExitFrames = counts[i];
                        break;
                }
            }
            FrameCountChanged();
        }

        /// <summary>
        /// Does not notify the owner. A count of 0 also clears the phase's effect, so a zero-length
        /// phase never keeps an effect through this path.
        /// </summary>
        public void SetFrameCount(Phases phase, int count)
        {
            switch (phase)
            {
                case Phases.Wait:
                    this.LayerContent.WaitFrames = count;
                    break;
                case Phases.Load:
                    this.LayerContent.LoadFrames = count;
                    break;
                case Phases.Show:
                    this.LayerContent.ShowFrames = count;
                    break;
                case Phases.Exit:
                    this.LayerContent.ExitFrames = count;
                    break;
            }
            if (count == 0)
            {
                this.SetPhaseEffect(phase, Effects.None);
            }
        }

        /// <summary>
        /// Clearing a phase to None zeroes its length. Giving an empty phase an effect sets its
        /// length to Owner.FrameRate frames, for example 30 frames at a rate of 30, and that path
        /// needs an Owner. Setting the effect it already has does nothing. The busy flag blocks the
        /// nested SetPhaseEffect call that SetFrameCount makes when it zeroes the phase.
        /// </summary>
        public void SetPhaseEffect(Phases phase, Effects effect)
        {
            if (!this.SetPhaseEffect_Busy)
            {
                this.SetPhaseEffect_Busy = true;
                if (this.GetPhaseEffect(phase) != effect)
                {
                    switch (phase)
                    {
                        case Phases.Load:
                            this.LayerContent.LoadEffect = effect;
                            break;
                        case Phases.Show:
                            this.LayerContent.ShowEffect = effect;
                            break;
                        case Phases.Exit:
                            this.LayerContent.ExitEffect = effect;
                            break;
                    }
                    if (effect == Effects.None)
                    {
                        if (this.GetFrameCount(phase) > 0)
                        {
                            this.SetFrameCount(phase, 0);
                        }
                    }
                    else if (this.GetFrameCount(phase) == 0)
                    {
                        this.SetFrameCount(phase, this.Owner.FrameRate);
                    }
                }
                this.SetPhaseEffect_Busy = false;
            }
        }

        /// <summary>
        /// A None alignment drops the link; any other alignment links to linkToLayer.
        /// </summary>
        public void SetStartAlign(LayerContent linkToLayer, StartAlign startAlign)
        {
            this.LayerContent.StartAlign = startAlign;
            this.LayerContent.SetLink(startAlign == StartAlign.None ? null : linkToLayer, startAlign);
        }

        /// <summary>
        /// Passes the bars whether this layer is selected and its position in the owner's list (-1
        /// if absent). It needs an Owner whenever phaseBars is not null.
        /// </summary>
        public void UpdatePhaseBars(PhaseBars phaseBars)
        {
            if (phaseBars != null)
            {
                bool selected = this == this.Owner.SelectedLayer;
                int index = this.Owner.MessageLayers.IndexOf(this);
                phaseBars.Update(this.LayerContent, selected, index);
            }
        }
    }
}
