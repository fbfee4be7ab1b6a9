/*
 * Creates and removes level elements: the opening layout, restored layouts, the new elements after
 * each turn, and the fade-out of the board. New elements come from LevelElementInitializer with a
 * PopComponent, and removed ones get a DisappearComponent. Each turn, SeedStep reads the join and
 * step results and picks the emptiest columns from GetSortedGroup. SeedFor pushes a column's
 * elements up one row with LevelElementMovementService.DoMove and places a fresh number at the
 * bottom. GetNumber draws random values until it finds one that is not in an exclusion list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Constants;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Models;
using Assets.Scripts.Common.Services;
using UnityEngine;

namespace Assets.Scripts.Level.Services
{
    public static class LevelElementSeedService
    {
        public static void SeedInitial()
        {
            var models = new List<NumberModel>();

            // The difficulty value is used as the number of filled rows.
            var difficulty = PlayerDataService.Difficulty;

            for (var row = 0; row < difficulty; row++)
            {
                for (var x = 0; x < LevelConstants.MaxX; x++)
                {
                    var modelX = x;
                    // Fills the bottom difficulty rows. Example: MaxY 10, difficulty 4 gives rows
                    // 6 to 9 for row 0 to 3.
                    var modelY = LevelConstants.MaxY - 1 - difficulty + 1 + row;

                    // Collects the numbers of models already placed beside this cell in its row
                    // and of every earlier model in its column, so the new number matches none of
                    // them.
                    var exclusion =
                        models.Where(o => (o.Y == modelY && o.X == modelX - 1) ||
                                          (o.Y == modelY && o.X == modelX + 1) ||
                                          (o.X == modelX))
                            .Select(o => o.Number).ToArray();

                    // Random.Range excludes its upper bound. If MaxX were 5, row 0 would draw 0 to
                    // 2, and each lower row allows one more value.
                    var number = GetNumber(0, LevelConstants.MaxX - 2 + row, exclusion);

                    var model = new NumberModel
                    {
                        X = modelX,
                        Y = modelY,
                        Number = number
                    };

                    models.Add(model);
                }
            }

            var i = 0;
            // Creates the lowest row first so the pops run upward. Each element waits i / 50
            // longer than the one before, so the eleventh gets 0.2.
            for (var line = difficulty - 1; line >= 0; line--)
            {
                var targetY = LevelConstants.MaxY - 1 - difficulty + 1 + line;

                foreach (var model in models.Where(o => o.Y == targetY))
                {
                    var gameObject = LevelElementInitializer.InitializeAt(model.X, model.Y, model.Number);

                    var popComponent = gameObject.AddComponent<PopComponent>();
                    popComponent.Delay = i / 50f;
                    i++;
                }
            }
        }

        public static void Seed(IEnumerable<NumberModel> models)
        {
            // Descending Y creates the bottom rows first, with the same i / 50 stagger.
            var ordered = models.OrderByDescending(o => o.Y);

            var i = 0;
            foreach (var numberModel in ordered)
            {
                var gameObject = LevelElementInitializer.InitializeAt(numberModel.X,
                                                                      numberModel.Y,
                                                                      numberModel.Number);
                
                var popComponent = gameObject.AddComponent<PopComponent>();
                popComponent.Delay = i / 50f;
                i++;
            }
        }

        public static void SeedStep()
        {
            if (!LevelElementHistoryService.HasChanged())
            {
                return;
            }

            // When the step maximum is positive, only a combo of more than one join is counted,
            // and no element is added.
            if (LevelElementStepService.GetMax() > 0)
            {
                if (LevelElementStepService.GetJoinCount() > 1)
                {
                    LevelElementScoreService.IncrementCombos();
                }

                return;
            }

            var i = 0;
            var order = GetSortedGroup();

            // With no joins, an extra element goes into the emptiest column. Every branch advances
            // the scene counter, and more than one join also counts a combo.
            if (LevelElementStepService.GetJoinCount() == 0)
            {
                SeedFor(order[i]);
                i++;

                LevelSceneCounterService.Increase();
            }

            if (LevelElementStepService.GetJoinCount() == 1)
            {
                LevelSceneCounterService.Increase();
            }

            if (LevelElementStepService.GetJoinCount() > 1)
            {
                LevelSceneCounterService.Increase();
                LevelElementScoreService.IncrementCombos();
            }

            // The next emptiest column always gets one element. A ready counter adds one more and
            // resets, so with no joins and a ready counter, order[0], order[1] and order[2] each
            // get one.
            SeedFor(order[i]);
            i++;

            if (LevelSceneCounterService.IsReady())
            {
                SeedFor(order[i]);
                LevelSceneCounterService.Reset();
            }
        }

        public static void NormaliseAll()
        {
            // Snaps every element to the block position of the grid cell it currently maps to.
            var movement = new LevelElementPositionService();

            var gameObjects = LevelElementQueryService.GetAll().ToArray();
            foreach (var go in gameObjects)
            {
                var model = new PositionModel
                {
                    X = movement.GetMapPositionX(go),
                    Y = movement.GetMapPositionY(go)
                };

                go.transform.position = movement.GetBlockPosition(model, go);
            }
        }

        public static void Unseed(IEnumerable<NumberModel> models)
        {
            foreach (var model in models)
            {
                // Each model's Id must name a scene object.
                var go = GameObject.Find(model.Id);
                go.AddComponent<DisappearComponent>();
            }
        }

        public static void UnseedAll()
        {
            var gameObjects = LevelElementQueryService.GetAll().ToArray();
            var models = LevelElementMatrixService.ConverToMap(gameObjects).ToArray();

            for (var x = 0; x < LevelConstants.MaxX; x++)
            {
                for (var y = 0; y < LevelConstants.MaxY; y++)
                {
                    var model = models.FirstOrDefault(o => o.X == x && o.Y == y);
                    if (model != null)
                    {
                        var go = GameObject.Find(model.Id);
                        var disappearComponent = go.AddComponent<DisappearComponent>();
                        // The delay grows with column and row. For example, x 2 and y 3 give 23 /
                        // 75, about 0.31.
                        disappearComponent.Delay = (x * 10 + y * 1) / 75f;
                    }
                }
            }
        }

        private static void SeedFor(int targetX)
        {
            var gameObjects = LevelElementQueryService.GetAll().ToArray();
            var models = LevelElementMatrixService.ConverToMap(gameObjects).ToArray();

            // A column that already holds MaxY elements gets nothing.
            var count = models.Count(o => o.X == targetX);
            if (count == LevelConstants.MaxY)
            {
                return;
            }

            var columnModels = models.Where(o => o.X == targetX).ToArray();
            foreach (var columnModel in columnModels)
            {
                // Each element moves up one row (Y - 1), which frees row MaxY - 1 for the new
                // element.
                var target = new NumberModel { X = columnModel.X, Y = columnModel.Y - 1 };
                LevelElementMovementService.DoMove(columnModel, target, 0.01f, true);
            }

            // Max and the exclusions come from the layout before the shift, so they include the
            // element that will sit directly above the new one.
            var max = GetMax(models);
            var exclusion = GetExclusions(models, targetX);
            var number = GetNumber(0, max, exclusion);

            var gameObject = LevelElementInitializer.InitializeAt(targetX, LevelConstants.MaxY - 1, number);
            gameObject.AddComponent<PopComponent>();
        }

        private static ObjectNumber GetNumber(int from, int to, ObjectNumber[] exclusion)
        {
            var attempts = 0;
            var number = ObjectNumber.Undefined;
            // A draw equal to Undefined repeats without counting as an attempt. Sixty excluded
            // draws throw, so the exclusions must leave some value from from to to - 1 free.
            while (number == ObjectNumber.Undefined)
            {
                if (attempts == 60)
                {
                    throw new Exception("LevelElementSeedService -> GetNumber -> No luck!");
                }

                var randomNumber = (ObjectNumber)UnityEngine.Random.Range(from, to);
                if (exclusion.Contains(randomNumber))
                {
                    attempts++;
                    continue;
                }

                number = randomNumber;
            }

            return number;
        }

        private static int[] GetSortedGroup()
        {
            var gameObjects = LevelElementQueryService.GetAll().ToArray();
            var models = LevelElementMatrixService.ConverToMap(gameObjects).ToArray();

            // Columns with no elements do not appear in GroupBy, so the loop below adds them with
            // a count of 0.
            var list =
                models.GroupBy(o => o.X)
                    .Select(o => new {Key = o.Key, Count = o.Count()})
                    .OrderBy(o => o.Count)
                    .ToList();

            for (var x = 0; x < LevelConstants.MaxX; x++)
            {
                if (list.All(o => o.Key != x))
                {
                    list.Add(new {Key = x, Count = 0});
                }
            }

            // Orders by fewest elements first, with ties broken by lower X. For example, counts 3,
            // 1, 1 for columns 0, 1, 2 give 1, 2, 0.
            var order = list.OrderBy(o => o.Count).ThenBy(o => o.Key).Select(o => o.Key).ToArray();
            return order;
        }

        /// <summary>
        /// Needs at least one model, since Max throws on an empty sequence. If MaxX were 5 and the
        /// highest number 7, max becomes 6 and GetNumber draws 0 to 5.
        /// </summary>
        private static int GetMax(IEnumerable<NumberModel> allModels)
        {
            var max = allModels.Max(o => (int) o.Number);

            if (max > LevelConstants.MaxX)
            {
                max--;
            }

            return max;
        }

        private static ObjectNumber[] GetExclusions(IEnumerable<NumberModel> allModels, int targetX)
        {
            // Excludes the numbers in the target column's two bottom rows and in the bottom row of
            // each neighbouring column.
            var exclusion = allModels.Where(o => (o.X == targetX && o.Y > LevelConstants.MaxY - 3) ||
                                                 (o.X == targetX - 1 && o.Y == LevelConstants.MaxY - 1) ||
                                                 (o.X == targetX + 1 && o.Y == LevelConstants.MaxY - 1))
                .Select(o => o.Number).ToArray();
            return exclusion;
        }
    }
}
