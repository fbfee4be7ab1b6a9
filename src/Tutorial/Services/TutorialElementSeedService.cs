/*
 * Seeds and clears the tutorial's numbered tiles. SeedInitial drops the level's starting tiles
 * into place. SeedStep runs after a join: it reads the highest number and the tile count from the
 * matrix, and when only one tile is left it queues two lines of localized text and spawns new
 * tiles in row 3. Each helper rebuilds the map through TutorialElementQueryService.GetAll and
 * TutorialElementMatrixService.ConverToMap, so it always sees the current tiles. NormaliseAll
 * snaps tiles onto their cells, and UnseedAll fades every tile out with staggered delays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Models;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Tutorial.Enumerations;
using UnityEngine;

namespace Assets.Scripts.Tutorial.Services
{
    public static class TutorialElementSeedService
    {
        public static void SeedInitial()
        {
            var data = GetModels();
            // Models are handled row by row, Y from 0 up to 3, so a model whose Y lies outside
            // 0..3 is never seeded.
            for(var y=0; y<4; y++)
            {
                // Copy of y for the Where lambda, so the filter reads this row's value rather than
                // the shared loop variable.
                var targetY = y;
                var models = data.Where(o => o.Y == targetY);
                foreach(var model in models)
                {
                    // Each tile is created in row 3 at its own column and then moved to its target
                    // cell; for the Tutorial01 models the target is row 3 as well.
                    var target = TutorialElementInitializer.InitializeAt(model.X, 3, model.Number);
                    var block = TutorialElementMatrixService.ConvertToBlock(target);
                    var destination = new NumberModel {X=model.X, Y=model.Y};
                    // No delay, and moveOn so the tile lands on its cell rather than beside it.
                    TutorialElementMovementService.DoMove(block, destination, 0, true);
                    target.AddComponent<PopComponent>();
                }
            }
        }

        public static void SeedStep()
        {
            // Nothing is seeded unless the history reports a change and at least one join has been
            // counted, which TutorialElementSolutionService.Update does through the step service
            // after each merge.
            if(!TutorialElementHistoryService.HasChanged())
            {
                return;
            }
            if(TutorialElementStepService.GetJoinCount()==0)
            {
                return;
            }

            // Both values come from fresh map reads, and each branch below needs exactly one tile
            // left, keyed by its number's integer value from 1 to 7. Example: a lone tile of value
            // 3 queues the Tutorial.03 texts, A then B, and SeedRandomLess adds two tiles of value
            // 2.
            var max = GetMax();
            var count = GetCount();
            
            // Any other combination, including more than one tile left, queues no text and seeds
            // nothing.
            if(max==1 && count==1)
            {
                TutorialTextService.Queue(LocalizationService.GetLocalizedText("Tutorial.01.A"));
                TutorialTextService.Queue(LocalizationService.GetLocalizedText("Tutorial.01.B"));
                SeedNextTo();
            }
            else if(max==2 && count==1)
            {
                TutorialTextService.Queue(LocalizationService.GetLocalizedText("Tutorial.02.A"));
                TutorialTextService.Queue(LocalizationService.GetLocalizedText("Tutorial.02.B"));
                SeedRandom();
            }
            else if(max==3 && count==1)
            {
                TutorialTextService.Queue(LocalizationService.GetLocalizedText("Tutorial.03.A"));
                TutorialTextService.Queue(LocalizationService.GetLocalizedText("Tutorial.03.B"));
                // Values 3 and 4 share the same seeding, two tiles one number lower.
                SeedRandomLess();
            }
            else if(max==4 && count==1)
            {
                TutorialTextService.Queue(LocalizationService.GetLocalizedText("Tutorial.04.A"));
                TutorialTextService.Queue(LocalizationService.GetLocalizedText("Tutorial.04.B"));
                SeedRandomLess();
            }
            else if(max==5 && count==1)
            {
                TutorialTextService.Queue(LocalizationService.GetLocalizedText("Tutorial.05.A"));
                TutorialTextService.Queue(LocalizationService.GetLocalizedText("Tutorial.05.B"));
                // A lone 5 leads to SeedRandomTwoLess spawning a 4 and two 3s.
                SeedRandomTwoLess();
            }
            else if(max==6 && count==1)
            {
                TutorialTextService.Queue(LocalizationService.GetLocalizedText("Tutorial.06.A"));
                TutorialTextService.Queue(LocalizationService.GetLocalizedText("Tutorial.06.B"));
                // Value 6 reuses SeedNextTo, so the lone tile gets a neighbour with the same
                // number.
                SeedNextTo();
            }
            else if(max==7 && count==1)
            {
                TutorialTextService.Queue(LocalizationService.GetLocalizedText("Tutorial.07.A"));
                TutorialTextService.Queue(LocalizationService.GetLocalizedText("Tutorial.07.B"));
                SeedRandomTwoLess();
            }
        }

        public static void NormaliseAll()
        {
            // Each tile's map cell is computed by the position service from the tile itself, and
            // the transform is set to that cell's block position, so a tile sitting between cells
            // is snapped onto one.
            var calculator = new TutorialElementPositionService();
            var all = TutorialElementQueryService.GetAll();
            // ToArray fixes the set of tiles before any transform is changed.
            var targets = all.ToArray();
            foreach(var target in targets)
            {
               var position = new PositionModel {
                    X = calculator.GetMapPositionX(target),
                    Y = calculator.GetMapPositionY(target)
               };
               var newPosition = calculator.GetBlockPosition(position, target);
               target.transform.position = newPosition;
            }
        }

        public static void UnseedAll()
        {
            var all = TutorialElementQueryService.GetAll();
            var targets = all.ToArray();
            // Map models carry each tile's Id, which GameObject.Find uses below as the object's
            // name.
            var models = TutorialElementMatrixService.ConverToMap(targets).ToArray();
            // Only cells of the 8 by 8 grid are visited, so a tile outside it gets no
            // DisappearComponent.
            for(var x=0; x<8; x++)
            {
                for(var y=0; y<8; y++)
                {
                    // Only the first tile found in a cell is given a fade.
                    var found = models.FirstOrDefault(o => o.X==x && o.Y==y);
                    if(found!=null)
                    {
                        var gameObject = GameObject.Find(found.Id);
                        var component = gameObject.AddComponent<DisappearComponent>();
                        // The delay rises by 10/75 per column and 1/75 per row, so tiles vanish
                        // column by column: cell (2,3) gets 23/75, about 0.31, and (7,7) gets
                        // 77/75, about 1.03.
                        component.Delay = ((x*10)+(y*1))/75f;
                    }
                }
            }
        }

        private static int GetMax()
        {
            var all = TutorialElementQueryService.GetAll();
            var targets = all.ToArray();
            var map = TutorialElementMatrixService.ConverToMap(targets).ToArray();
            // Highest tile number, taken as the enum's integer value.
            var result = map.Max(o => (int) o.Number);
            return result;
        }

        private static int GetCount()
        {
            var all = TutorialElementQueryService.GetAll();
            var targets = all.ToArray();
            var map = TutorialElementMatrixService.ConverToMap(targets).ToArray();
            return map.Length;
        }

        private static void SeedNextTo()
        {
            var all = TutorialElementQueryService.GetAll();
            var targets = all.ToArray();
            var map = TutorialElementMatrixService.ConverToMap(targets).ToArray();
            // Column and number come from the first map entry; SeedStep calls this only when one
            // tile is left, so that entry is the lone tile.
            var columnX = map.Select(o => o.X).FirstOrDefault();
            var number = map.Select(o => o.Number).FirstOrDefault();
            
            // The new tile goes one column to the right, except from column 3, where it goes left
            // to column 2; either way it is in row 3 and has the same number.
            if(columnX==3)
            {
                var gameObjectLeft = TutorialElementInitializer.InitializeAt(columnX-1, 3, number);
                gameObjectLeft.AddComponent<PopComponent>();
            }
            else
            {
                var gameObjectRight = TutorialElementInitializer.InitializeAt(columnX+1, 3, number);
                gameObjectRight.AddComponent<PopComponent>();
            }
        }

        private static void SeedRandom()
        {
            var all = TutorialElementQueryService.GetAll();
            var targets = all.ToArray();
            var map = TutorialElementMatrixService.ConverToMap(targets).ToArray();
            var number = map.Select(o => o.Number).FirstOrDefault();
            // First entry is the column with the fewest tiles, with the lowest index winning ties.
            var columns = GetSortedGroup();
            var gameObjectRight = TutorialElementInitializer.InitializeAt(columns[0], 3, number);
            gameObjectRight.AddComponent<PopComponent>();
        }

        private static void SeedRandomLess()
        {
            var all = TutorialElementQueryService.GetAll();
            var targets = all.ToArray();
            var map = TutorialElementMatrixService.ConverToMap(targets).ToArray();
            var number = map.Select(o => o.Number).FirstOrDefault();
            var columns = GetSortedGroup();
            // Two tiles one number below the lone tile go into the two least-filled columns, so a
            // lone 4 yields two 3s.
            var gameObjectRight = TutorialElementInitializer.InitializeAt(columns[0], 3, (ObjectNumber) ((int)number-1));
            gameObjectRight.AddComponent<PopComponent>();
            var gameObjectLeft = TutorialElementInitializer.InitializeAt(columns[1], 3, (ObjectNumber) ((int)number-1));
            gameObjectLeft.AddComponent<PopComponent>();
        }

        private static void SeedRandomTwoLess()
        {
            var all = TutorialElementQueryService.GetAll();
            var targets = all.ToArray();
            var map = TutorialElementMatrixService.ConverToMap(targets).ToArray();
            var number = map.Select(o => o.Number).FirstOrDefault();
            var columns = GetSortedGroup();
            // The least-filled column gets number minus one and the next two get number minus two,
            // so a lone 7 yields a 6 and two 5s.
            var gameObjectLeft = TutorialElementInitializer.InitializeAt(columns[0], 3, (ObjectNumber) ((int)number-1));
            gameObjectLeft.AddComponent<PopComponent>();
            var gameObjectCenter = TutorialElementInitializer.InitializeAt(columns[1], 3, (ObjectNumber) ((int)number-2));
            gameObjectCenter.AddComponent<PopComponent>();
            var gameObjectRight = TutorialElementInitializer.InitializeAt(columns[2], 3, (ObjectNumber) ((int)number-2));
            gameObjectRight.AddComponent<PopComponent>();
        }

        private static List<NumberModel> GetModels()
        {
            // Only Tutorial01 has starting tiles, two Number00 tiles at columns 0 and 3 of row 3;
            // any other level returns an empty list.
            var level = TutorialLevelService.Get();
            var result = new List<NumberModel>();
            if(level==TutorialSceneLevel.Tutorial01)
            {
                result.Add(new NumberModel {X=0, Y=3, Number=ObjectNumber.Number00});
                result.Add(new NumberModel {X=3, Y=3, Number=ObjectNumber.Number00});
            }
            return result;
        }

        private static int[] GetSortedGroup()
        {
            var all = TutorialElementQueryService.GetAll();
            var targets = all.ToArray();
            var map = TutorialElementMatrixService.ConverToMap(targets).ToArray();
            var list = map.GroupBy(o => o.X)
                .Select(o => new { o.Key, Count = o.Count() })
                .OrderBy(o => o.Count)
                .ToList();
            // Columns 0 to 3 that hold no tile are added with a count of 0, so at least four
            // entries exist for the indexing in SeedRandomLess and SeedRandomTwoLess. The added
            // anonymous object has the same shape as the grouped ones, which lets it share their
            // list.
            for(var i=0; i<4; i++)
            {
                if(list.All(o => o.Key!=i))
                {
                    list.Add(new { Key = i, Count = 0 });
                }
            }
            // Columns are ordered by tile count, then by index. Example: a single tile in column 2
            // gives [0, 1, 3, 2].
            var result = list.OrderBy(o => o.Count)
                .ThenBy(o => o.Key)
                .Select(o => o.Key)
                .ToArray();
            return result;
        }
    }
}
