using System.Linq;
using UnityEngine;
using Assets.Scripts.Common.Constants;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Models;

namespace Assets.Scripts.Level.Services
{
    /// <summary>
    /// Classe de serviço relacionada à solução do jogo da memória.
    /// </summary>
    public static class LevelElementSolutionService
    {
        /// <summary>
        /// Faz a atualização procurando por pares próximos.
        /// </summary>
        public static OperationResult Update()
        {
            // obtém todos os objetos do mapa preenchidos com objetos
            var elementObjects = LevelElementQueryService.GetAll().ToArray();

            // converte para o mapa
            var elementMap = LevelElementMatrixService.ConverToMap(elementObjects).ToArray();

            // varre todos os itens de mapa para encontrar pares
            foreach (var elementModel in elementMap)
            {
                // encontra todos na mesma posição (inclusive ele mesmo)
                var selectedElementsAtSameLocation = elementMap
                    .Where(o => o.X == elementModel.X && o.Y == elementModel.Y)
                    .ToArray();

                // para esta posição encontrou mais de um elemento
                if (selectedElementsAtSameLocation.Count() > 1)
                {
                    // destrói os objetos do mapa
                    foreach (var modelObject in selectedElementsAtSameLocation)
                    {
                        // Every element sharing this cell is destroyed, including the one being
                        // iterated, so the merge consumes both tiles before a replacement is
                        // created.
                        var gameObject = GameObject.Find(modelObject.Id);

                        // Object.Destroy takes effect at the end of the frame, so the destroyed
                        // tiles may still be found by queries made later in this same frame.
                        Object.Destroy(gameObject);
                    }

                    // atualiza o próximo som a ser usado
                    var soundObject = (ObjectNumber)((int)elementModel.Number + 1);

                    // acrescenta a pontuação para ajustar corretamente o próximo som
                    LevelElementScoreService.AddCurrentScore((int)soundObject);

                    // escolhe o próximo som baseado na pontuação atual
                    LevelElementSoundService.SetSound(soundObject);

                    // há mais itens para continuar o jogo
                    if (soundObject <= ObjectNumber.Number15)
                    {
                        // cria novo item no lugar onde estava
                        LevelElementInitializer.InitializeAt(elementModel.X, elementModel.Y, soundObject);

                        // incrementa a quantidade de elementos computados
                        LevelElementStepService.Increment();
                    }
                    // não há mais itens para continuar
                    else
                    {
                        // incrementa a quantidade de elementos computados
                        LevelElementScoreService.IncrementMaxElements();

                        // incrementa a quantidade máxima de passos
                        LevelElementStepService.IncrementMax();
                    }

                    // indica que houve alteração no elemento
                    return OperationResult.Changed;
                }
            }

            // indica que não houve alteração nos elementos
            return OperationResult.Unchanged;
        }

        /// <summary>
        /// Indica, verificando apenas as primeiras 8 colunas, que o jogo está impossível de seguir.
        /// </summary>
        public static bool IsFailed()
        {
            // The map is rebuilt from the live scene objects on each call, so the result reflects
            // only tiles that exist right now.
            var elementObjects = LevelElementQueryService.GetAll().ToArray();

            var elementMap = LevelElementMatrixService.ConverToMap(elementObjects).ToArray();

            // Only columns 0 to 7 are inspected; any column below 8 tiles means there is still
            // room, so the game is not failed.
            for (var index = 0; index < LevelConstants.MaxX; index++)
            {
                var count = elementMap.Count(o => o.X == index);

                if (count < LevelConstants.MaxY)
                {
                    return false;
                }
            }

            // With every checked column full, the game fails only when no horizontal equal
            // neighbours remain.
            var hasPairs = LevelElementSolutionService.HasPairs();

            if (hasPairs)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Indica se a posição atual do jogo possui pelo menos um par.
        /// </summary>
        public static bool HasPairs()
        {
            var elementObjects = LevelElementQueryService.GetAll().ToArray();

            // If the scene holds no elements, Max below throws on the empty sequence.
            var elementMap = LevelElementMatrixService.ConverToMap(elementObjects).ToList();

            var elementMapRows = elementMap.Select(o => o.Y).Distinct();
            var elementMapColumnMax = elementMap.Select(o => o.X).Distinct().Max();

            foreach (var row in elementMapRows)
            {
                // Column runs up to the maximum X found, so column + 1 looks one past the last
                // column and simply finds nothing.
                for (var column = 0; column <= elementMapColumnMax; column++)
                {
                    var firstModel = elementMap.FirstOrDefault(o => o.Y == row && o.X == column);
                    if (firstModel == null)
                    {
                        continue;
                    }

                    // Only the right-hand neighbour in the same row is compared, so each
                    // horizontal pair is found once; vertical neighbours are never checked here.
                    var secondModel = elementMap.FirstOrDefault(o => o.Y == row && o.X == column + 1 && o.Number == firstModel.Number);

                    if (secondModel == null)
                    {
                        continue;
                    }

                    return true;
                }
            }

            return false;
        }
    }
}
