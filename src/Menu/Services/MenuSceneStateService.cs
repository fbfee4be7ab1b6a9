/*
 * Drives the menu scene as a state machine. Update takes the current state and returns the next
 * one, and an unfinished step returns its own state so it runs again on the next call. The path
 * goes from Undefined, where the buttons are created, to Initialize, which waits until no
 * interface element carries an AppearComponent, and then to Idle. A recorded action leads from
 * Idle to ActionStart. Play and Tutorial then pass through DeinitializeBegin, Deinitialize and
 * DeinitializeEnd, which wait for ShrinkComponent and DisappearComponent to be gone before the
 * scene is loaded.
 */
namespace Assets.Scripts.Menu.Services
{
    using System.Linq;

    using Assets.Scripts.Common.Components;

    using Enumerations;

    using UnityEngine;

    public static class MenuSceneStateService
    {
        public static MenuSceneState InitializeState()
        {
            return MenuSceneState.Undefined;
        }

        /// <summary>
        /// A state with no case keeps its value.
        /// </summary>
        public static MenuSceneState Update(MenuSceneState state)
        {
            var result = state;

            switch(state)
            {
                case MenuSceneState.Undefined: result = ProcessUndefined(); break;
                case MenuSceneState.Initialize: result = ProcessInitialize(); break;
                case MenuSceneState.InitializeEnd: result = ProcessInitializeEnd(); break;
                case MenuSceneState.Idle: result = ProcessIdle(); break;
                case MenuSceneState.ActionStart: result = ProcessActionStart(state); break;
                case MenuSceneState.DeinitializeBegin: result = ProcessDeinitializeBegin(state); break;
                case MenuSceneState.Deinitialize: result = ProcessDeinitialize(); break;
                case MenuSceneState.DeinitializeEnd: result = ProcessDeinitializeEnd(state); break;
            }

            Log(state, result);

            return result;
        }

        private static MenuSceneState ProcessUndefined()
        {
            MenuButtonInitializerService.Initialize();

            return MenuSceneState.Initialize;
        }

        private static MenuSceneState ProcessInitialize()
        {
            var all = MenuButtonQueryService.GetAll<AppearComponent>();
            var any = all.Any();

            var result = any == true ? MenuSceneState.Initialize : MenuSceneState.InitializeEnd;
            
            return result;
        }

        private static MenuSceneState ProcessInitializeEnd()
        {
            return MenuSceneState.Idle;
        }

        /// <summary>
        /// While no action is pending, Idle re-syncs the toggle buttons on every call, so sign-in
        /// progress and settings changes show up without any other trigger.
        /// </summary>
        private static MenuSceneState ProcessIdle()
        {
            var action = MenuSceneActionService.GetAction();

            if(action != MenuSceneAction.Undefined)
            {
                return MenuSceneState.ActionStart;
            }

            MenuButtonInitializerService.ToggleButtonPlay();
            MenuButtonInitializerService.ToggleSound();

            return MenuSceneState.Idle;
        }

        private static MenuSceneState ProcessActionStart(MenuSceneState current)
        {
            var result = MenuSceneActionExecutionService.Update(current);

            return result;
        }

        /// <summary>
        /// Returns its own state while any ShrinkComponent remains; Hide runs once, on the first
        /// call that finds none.
        /// </summary>
        private static MenuSceneState ProcessDeinitializeBegin(MenuSceneState current)
        {
            var all = MenuButtonQueryService.GetAll<ShrinkComponent>();
            var any = all.Any();

            if(any == true)
            {
                return current;
            }

            MenuButtonInitializerService.Hide();

            return MenuSceneState.Deinitialize;
        }

        private static MenuSceneState ProcessDeinitialize()
        {
            var all = MenuButtonQueryService.GetAll<DisappearComponent>();
            var any = all.Any();

            var result = any == true ? MenuSceneState.Deinitialize : MenuSceneState.DeinitializeEnd;

            return result;
        }

        /// <summary>
        /// Stays at DeinitializeEnd, so Execute runs on every later call. Only the first of those
        /// calls loads a scene, because Execute clears the action.
        /// </summary>
        private static MenuSceneState ProcessDeinitializeEnd(MenuSceneState current)
        {
            MenuSceneActionExecutionService.Execute();

            return current;
        }

        private static void Log(MenuSceneState before, MenuSceneState after)
        {
            if(before != after)
            {
            }
        }
    }
}
