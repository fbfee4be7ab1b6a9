/*
 * Supplies the prefab path and world position for each level-scene button. Every property builds a
 * new InitializationConfiguration on each read from a ScreenService corner or bottom-centre point,
 * so positions follow the current camera size and aspect. All buttons sit one unit above the
 * bottom edge. The left-bottom slot holds the back and cancel buttons, and the right-bottom slot
 * holds the reload and accept buttons. The bottom-centre row holds the undo, binary and link
 * buttons at x offsets of -1.5, 0 and +1.5. Enabled and disabled variants share a slot and overlap
 * exactly.
 */
namespace Assets.Scripts.Level.Constants
{
    using Common.Models;
    using Common.Services;

    public class LevelButtonConfiguration
    {
        /// <summary>
        /// The class has only static members, and this constructor does nothing.
        /// </summary>
        public LevelButtonConfiguration()
        {
        }

        /* Public */

        public static InitializationConfiguration ButtonBack
        {
            // Each read goes through ScreenService to Camera.main, so it fails when no camera is
            // tagged MainCamera.
            get
            {
                // Example: with orthographicSize 5 and aspect 0.5625, the left-bottom corner is
                // (-2.8125, -5), so this button sits at (-1.8125, -4).
                var position = ScreenService.GetLeftBottom();
                // The offsets are in world units, so the on-screen gap scales with
                // orthographicSize. The two-argument Vector3 constructor leaves z at 0.
                var result =
                    new InitializationConfiguration
                    {
                        Position = new UnityEngine.Vector3(position.x + 1, position.y + 1),
                        Prefab = "prefabs/level/buttons/button_back"
                    };

                return
                    result;
            }
        }

        public static InitializationConfiguration ButtonReload
        {
            get
            {
                // With the same example camera, the right-bottom corner is (2.8125, -5), which
                // gives (1.8125, -4).
                var position = ScreenService.GetRightBottom();
                var result =
                    new InitializationConfiguration
                    {
                        Position = new UnityEngine.Vector3(position.x - 1, position.y + 1),
                        Prefab = "prefabs/level/buttons/button_reload"
                    };

                return
                    result;
            }
        }

        public static InitializationConfiguration ButtonCancelAd
        {
            get
            {
                // This is the same position as ButtonBack, so the two buttons occupy one slot.
                var position = ScreenService.GetLeftBottom();
                var result =
                    new InitializationConfiguration
                    {
                        Position = new UnityEngine.Vector3(position.x + 1, position.y + 1),
                        Prefab = "prefabs/level/buttons/button_cancel_ad"
                    };

                return
                    result;
            }
        }

        public static InitializationConfiguration ButtonCancelReload
        {
            get
            {
                // This button also shares the ButtonBack slot.
                var position = ScreenService.GetLeftBottom();
                var result =
                    new InitializationConfiguration
                    {
                        Position = new UnityEngine.Vector3(position.x + 1, position.y + 1),
                        Prefab = "prefabs/level/buttons/button_cancel_reload"
                    };

                return
                    result;
            }
        }

        public static InitializationConfiguration ButtonLinkEnabled
        {
            get
            {
                // Bottom centre is (0, -orthographicSize), so with size 5 the link buttons land at
                // (1.5, -4).
                var position = ScreenService.GetCenterBottom();
                var result =
                    new InitializationConfiguration
                    {
                        Position = new UnityEngine.Vector3(position.x + 1.5f, position.y + 1),
                        Prefab = "prefabs/level/buttons/button_link_enabled"
                    };

                return
                    result;
            }
        }

        public static InitializationConfiguration ButtonLinkDisabled
        {
            get
            {
                // Same slot as ButtonLinkEnabled.
                var position = ScreenService.GetCenterBottom();
                var result =
                    new InitializationConfiguration
                    {
                        Position = new UnityEngine.Vector3(position.x + 1.5f, position.y + 1),
                        Prefab = "prefabs/level/buttons/button_link_disabled"
                    };

                return
                    result;
            }
        }

        public static InitializationConfiguration ButtonAcceptAd
        {
            get
            {
                // Shares the ButtonReload slot, one unit in from the right-bottom corner.
                var position = ScreenService.GetRightBottom();
                var result =
                    new InitializationConfiguration
                    {
                        Position = new UnityEngine.Vector3(position.x - 1, position.y + 1),
                        Prefab = "prefabs/level/buttons/button_accept_ad"
                    };

                return
                    result;
            }
        }

        public static InitializationConfiguration ButtonAcceptAdUndo
        {
            get
            {
                // Same slot as ButtonAcceptAd; only the prefab differs.
                var position = ScreenService.GetRightBottom();
                var result =
                    new InitializationConfiguration
                    {
                        Position = new UnityEngine.Vector3(position.x - 1, position.y + 1),
                        Prefab = "prefabs/level/buttons/button_accept_ad_undo"
                    };

                return
                    result;
            }
        }

        public static InitializationConfiguration ButtonAcceptReload
        {
            get
            {
                // Also in the right-bottom slot shared with the reload button and the other accept
                // buttons.
                var position = ScreenService.GetRightBottom();
                var result =
                    new InitializationConfiguration
                    {
                        Position = new UnityEngine.Vector3(position.x - 1, position.y + 1),
                        Prefab = "prefabs/level/buttons/button_accept_reload"
                    };

                return
                    result;
            }
        }

        public static InitializationConfiguration ButtonBinaryEnabled
        {
            get
            {
                // The middle of the three bottom-centre slots, directly at x 0, so with size 5 it
                // lands at (0, -4).
                var position = ScreenService.GetCenterBottom();
                var result =
                    new InitializationConfiguration
                    {
                        Position = new UnityEngine.Vector3(position.x + 0f, position.y + 1),
                        Prefab = "prefabs/level/buttons/button_binary_enabled"
                    };

                return
                    result;
            }
        }

        public static InitializationConfiguration ButtonBinaryDisabled
        {
            get
            {
                // Same slot as ButtonBinaryEnabled.
                var position = ScreenService.GetCenterBottom();
                var result =
                    new InitializationConfiguration
                    {
                        Position = new UnityEngine.Vector3(position.x + 0f, position.y + 1),
                        Prefab = "prefabs/level/buttons/button_binary_disabled"
                    };

                return
                    result;
            }
        }

        public static InitializationConfiguration ButtonUndoEnabled
        {
            get
            {
                // Sits 1.5 units left of the binary buttons, mirroring the link buttons on the
                // right, so with size 5 it lands at (-1.5, -4).
                var position = ScreenService.GetCenterBottom();
                var result =
                    new InitializationConfiguration
                    {
                        Position = new UnityEngine.Vector3(position.x - 1.5f, position.y + 1),
                        Prefab = "prefabs/level/buttons/button_undo_enabled"
                    };

                return
                    result;
            }
        }

        public static InitializationConfiguration ButtonUndoDisabled
        {
            get
            {
                // Same slot as ButtonUndoEnabled.
                var position = ScreenService.GetCenterBottom();
                var result =
                    new InitializationConfiguration
                    {
                        Position = new UnityEngine.Vector3(position.x - 1.5f, position.y + 1),
                        Prefab = "prefabs/level/buttons/button_undo_disabled"
                    };

                return
                    result;
            }
        }
    }
}
