/*
 * Tests for three scenes outside the main map flow: the minigame's clickable labels, the king
 * decor that hides figures by a card effect, and the workshop with its affect lifetime. Each test
 * builds its scene root inactive through Play.Build, attaches components and wires fields, and
 * only then activates the root.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Example;
using MelsaVo;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class OtherScenesTests
    {
        [Fact]
        public void MinigameLabelsAreFoundAndTheGameRecordedOnce()
        {
            // Boot clears the kept singletons and starts a new game, so the profile checked at the
            // end holds no minigames from earlier tests.
            Play.Boot();
            GameObject minigameObject = Play.Build("Minigame");
            MinigameController minigame = minigameObject.AddComponent<MinigameController>();
            minigame.Id = 7;
            minigame.Labels = new List<GameObject>();
            for (int i = 0; i < 2; i++)
            {
                GameObject label = new GameObject("Label " + i);
                label.AddComponent<ClickableLabel>().Index = i;
                label.transform.SetParent(minigameObject.transform);
                minigame.Labels.Add(label);
            }
            // The labels are attached while the root is still inactive, and activating it
            // afterwards brings the whole minigame up at once.
            minigameObject.SetActive(true);
            // Boot leaves the first comic and dialog open, so these are clicked away first to let
            // the later clicks reach the labels.
            Play.CloseComicAndDialog();

            Play.Click("Label 0");
            Assert.False(minigame.Labels[0].activeSelf);
            // While a window counts as open, clicking label 1 must leave it visible.
            Game.Instance.AnyWindowActive = true;
            Play.Click("Label 1");
            Assert.True(minigame.Labels[1].activeSelf);
            Game.Instance.AnyWindowActive = false;
            Play.Click("Label 1");
            // Label 1 is both clicked and checked directly here, yet the assert below expects id 7
            // to be listed only once.
            minigame.CheckLabel(1);

            Assert.Equal(new List<int> { 7 }, Play.Profile.ProfileData.MiniGamesComplite);
        }

        [Fact]
        public void KingDecorHidesFiguresByTheCardEffect()
        {
            // A parameter of 4 must hide the queen and a parameter of 2 must keep her shown, while
            // the king and jalet stay active in both cases.
            foreach ((int parameter, bool queenShown) in new[] { (4, false), (2, true) })
            {
                GameObject decor = Play.Build("Decor");
                KingCheck kingCheck = decor.AddComponent<KingCheck>();
                GameplayCardEffect effect = decor.AddComponent<GameplayCardEffect>();
                effect.CurrentEffectParameter = parameter;
                var figures = new[] { new GameObject("King"), new GameObject("Queen"), new GameObject("Jalet") };
                GameHost.Set(kingCheck, "kingObj", figures[0]);
                GameHost.Set(kingCheck, "qeenObj", figures[1]);
                GameHost.Set(kingCheck, "jaletObj", figures[2]);
                GameHost.Set(kingCheck, "kingCardEffect", effect);
                decor.SetActive(true);

                UnityEngine.Host.PlayFrame();
                Assert.Equal(queenShown, figures[1].activeSelf);
                Assert.True(figures[0].activeSelf && figures[2].activeSelf);
                // The decor is destroyed at the end of each pass, so the second case starts with a
                // new one.
                UnityEngine.Object.Destroy(decor);
            }
        }

        [Fact]
        public void WorkshopReadsTheAffectLifetimeBack()
        {
            // The lifetime string is read with the ru-RU culture and must be no more than five
            // seconds from now.
            DateTime lifeTime = DateTime.Parse(new Affect().LifeTimeInString, CultureInfo.CreateSpecificCulture("ru-RU"));
            Assert.True((DateTime.Now - lifeTime).TotalSeconds < 5);

            Play.Build("Workshop").AddComponent<WorkshopController>().gameObject.SetActive(true);
            // There is no assert after this frame, so the test only checks that the workshop can
            // start without throwing.
            UnityEngine.Host.PlayFrame();
        }
    }
}
