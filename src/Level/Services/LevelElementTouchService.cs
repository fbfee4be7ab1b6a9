using System;
using System.Linq;
using UnityEngine;
using Assets.Scripts.Common.Models;
using Assets.Scripts.Level.Components;
using Assets.Scripts.Level.Enumerations;

namespace Assets.Scripts.Level.Services
{
    /// <summary>
    /// Classe de serviço relacionada ao toque no jogo da memória.
    /// </summary>
    public static class LevelElementTouchService
    {
        /// <summary>
        /// Variável de controle para o objeto na camada superior.
        /// </summary>
        private const float LayerTop = -1.0f;

        /// <summary>
        /// Variável de controle para tolerância de distância no sensor de toque dos objetos.
        /// </summary>
        private const float TouchDistance = 0.6f;

        /// <summary>
        /// Variável de controle para tolerância de distância na movimentação nos elementos.
        /// </summary>
        private const float TouchTolerance = 0.3f;

        /// <summary>
        /// Variável de controle para tolerância de distância na movimentação de um objeto para com outro objeto do grid.
        /// </summary>
        /// <remarks>
        /// As variáveis TouchTolerance e DistanceTolerance são complementares. Enquanto que a TouchTolerance diz a tolerância 
        /// para o objeto em si, esta variável (DistanceTolerance) diz a tolerância para o objeto tocado, desta forma é possível 
        /// trocar de lugar com outro item, movendo para a esquerda por exemplo.
        /// </remarks>
        private const float DistanceTolerance = 0.7f;

        /// <summary>
        /// Variável de controle para tolerância de distância na movimentação de um objeto sobre outro.
        /// </summary>
        private const float DistanceToleranceForMoveOverX = 1.2f;

        /// <summary>
        /// Variável de controle para tolerância de distância na movimentação de um objeto sobre outro.
        /// </summary>
        private const float DistanceToleranceForMoveOverY = 0.4f;

        /// <summary>
        /// Varíavel de controle para passo de distância na movimentação dos elementos.
        /// </summary>
        private const float DistanceStep = 10.0f;

        /// <summary>
        /// Varíavel de controle para passo máximo de distância na movimentação dos elementos.
        /// </summary>
        private const float MaxDistanceStep = 0.3f;

        /// <summary>
        /// Varíavel de controle para passo de distância mínima na movimentação dos elementos.
        /// </summary>
        private const float DistanceStepTolerance = 0.04f;

        /// <summary>
        /// World-space pointer position for the current frame of the drag, with z set to 0.
        /// </summary>
        private static Vector3 touchContinue;

        /// <summary>
        /// World-space pointer position at press time, with z set to 0 so the distance to tiles is
        /// measured in the plane.
        /// </summary>
        private static Vector3 touchStart;

        /// <summary>
        /// Variável para controlar a posição do elemento a ser movido
        /// </summary>
        private static GameObject target;

        /// <summary>
        /// Variável para controlar a posição do menor elemento a ser movido
        /// </summary>
        private static NumberModel targetModel;

        /// <summary>
        /// Variável para controlar os elements de botões
        /// </summary>
        private static GameObject[] elementObjects;

        /// <summary>
        /// Variável para controlar os elements de botões
        /// </summary>
        private static GameObject[] placeholderObjects;

        /// <summary>
        /// Variável para controlar os elements de GameObjects
        /// </summary>
        private static NumberModel[] placeholders;

        /// <summary>
        /// Variável para controlar a posição X de alvo.
        /// </summary>
        private static float targetSourceX;

        /// <summary>
        /// Variável para controlar a posição Y de alvo.
        /// </summary>
        private static float targetSourceY;

        /// <summary>
        /// Variável de controle da posição mínima X de um grid.
        /// </summary>
        private static float minX;

        /// <summary>
        /// Variável de controle da posição máxima X de um grid.
        /// </summary>
        private static float maxX;

        /// <summary>
        /// Variável de controle da posição mínima Y de um grid.
        /// </summary>
        private static float minY;

        /// <summary>
        /// Variável de controle da posição máxima Y de um grid.
        /// </summary>
        private static float maxY;

        /// <summary>
        /// Atualiza a movimentação dos elementos de acordo com o estado das diferentes telas.
        /// </summary>
        /// <remarks>
        /// O método foi dividido em três seções para dar manutenção de acordo com o estado dos diferentes eventos do mouse.
        /// </remarks>
        public static void Update()
        {
            // The order matters: a press selects the target, the same frame moves it, and a
            // release snaps it to the grid and clears it.
            HandleTouchStart();
            HandleTouchContinue();
            HandleTouchEnd();
        }

        /// <summary>
        /// Indica se o estado atual do jogo está arrastando algum elemento.
        /// </summary>
        public static bool IsDrag()
        {
            return target != null;
        }

        /// <summary>
        /// Returns -1 when no tile is being dragged; otherwise returns the grid column under the
        /// dragged tile.
        /// </summary>
        public static int GetDragX()
        {
            if (target == null)
            {
                return -1;
            }

            var column = LevelElementPositionService.Instance.GetMapPositionX(target);

            return column;
        }

        /// <summary>
        /// Seção que controla o estado inicial do efeito de toque do mouse.
        /// </summary>
        /// <remarks>
        /// O método controla apenas o toque sem movimento do mouse.
        /// </remarks>
        private static void HandleTouchStart()
        {
            if (!Input.GetMouseButtonDown(0))
            {
                return;
            }

            // A second press while a drag is still active is ignored, so one drag can never
            // replace another.
            if (target != null)
            {
                return;
            }

            touchStart = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            touchStart.z = 0;

            SelectTarget();
        }

        /// <summary>
        /// Seção que controla a continuidade do efeito de toque do mouse.
        /// </summary>
        /// <remarks>
        /// O método controla apenas o toque com movimento do mouse.
        /// </remarks>
        private static void HandleTouchContinue()
        {
            if (target == null)
            {
                return;
            }

            // This runs every frame while a target is held, not only when the pointer moves.
            touchContinue = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            touchContinue.z = 0;

            UpdateTarget();
        }

        /// <summary>
        /// Seção que controla o estado final do efeito de toque do mouse.
        /// </summary>
        /// <remarks>
        /// O método controla apenas o toque do mouse após finalizar a movimentação.
        /// </remarks>
        private static void HandleTouchEnd()
        {
            if (!Input.GetMouseButtonUp(0))
            {
                return;
            }

            if (target == null)
            {
                return;
            }

            FinalizeTarget();

            // Clearing the target after snapping ends the drag; IsDrag then reports false.
            target = null;
        }

        /// <summary>
        /// Seleciona o objeto a ser movido.
        /// </summary>
        /// <remarks>
        /// Novo método foi criado para facilitar a manutenção, onde o elemento a ser movido é selecionado.
        /// </remarks>
        private static void SelectTarget()
        {
            // The element and placeholder snapshots are taken once per press and are reused by the
            // collision checks for the whole drag.
            elementObjects = LevelElementQueryService.GetAll().ToArray();
            placeholderObjects = LevelElementQueryService.GetAllPlaceholders().ToArray();

            foreach (var gameObject in elementObjects)
            {
                var gameObjectPosition = gameObject.transform.position;

                var distance = (touchStart - gameObjectPosition).magnitude;

                // The pointer must fall within 0.6 world units of a tile's centre; the first tile
                // in range wins.
                if (distance >= TouchDistance)
                {
                    continue;
                }

                target = gameObject;
                target.GetComponent<LevelElementComponent>().State = LevelElementState.Drag;
                targetModel = LevelElementMatrixService.ConvertToBlock(target);
                targetSourceX = target.transform.position.x;
                targetSourceY = target.transform.position.y;

                // Bounds depend on placeholders, so they are refreshed on every selection.
                SetBounds();

                break;
            }
        }

        private static void UpdateTarget()
        {
            // The difference is target minus pointer, so each step is subtracted to move the tile
            // toward the pointer.
            var diff = target.transform.position - touchContinue;
            // The dragged tile sits at depth LayerTop, which is no part of the distance.
            diff.z = 0;

            var magnitude = diff.magnitude;

            // Below 0.04 units the tile is treated as already under the pointer, which avoids
            // jitter.
            if (magnitude < DistanceStepTolerance)
            {
                return;
            }

            // The step is proportional to the distance and frame time, capped at 0.3 units; for
            // example, a gap of 1 at deltaTime 0.016 gives 1 × 10 × 0.016 = 0.16.
            var stepX = diff.x * DistanceStep * Time.deltaTime;
            if (Math.Abs(stepX) > Math.Abs(MaxDistanceStep))
            {
                stepX = MaxDistanceStep * Math.Sign(stepX);
            }

            var diffX = target.transform.position.x - touchContinue.x;
            if (Math.Abs(diffX) < Math.Abs(stepX))
            {
                stepX = diffX;
            }

            // X and Y are moved and checked separately, so a blocked axis does not stop movement
            // along the other.
            if (AllowMoveX(target.transform.position.x - stepX, target.transform.position.y))
            {
                // The z value is set to LayerTop so the dragged tile is drawn above the others.
                target.transform.position = new Vector3(target.transform.position.x - stepX, target.transform.position.y, LayerTop);
            }

            var stepY = diff.y * DistanceStep * Time.deltaTime;
            if (Math.Abs(stepY) > Math.Abs(MaxDistanceStep))
            {
                stepY = MaxDistanceStep * Math.Sign(stepY);
            }

            var diffY = target.transform.position.y - touchContinue.y;
            if (Math.Abs(diffY) < Math.Abs(stepY))
            {
                stepY = diffY;
            }

            if (AllowMoveY(target.transform.position.x, target.transform.position.y - stepY))
            {
                target.transform.position = new Vector3(target.transform.position.x, target.transform.position.y - stepY, LayerTop);
            }
        }

        private static void FinalizeTarget()
        {
            var positionService = new LevelElementPositionService();

            var positionModel = new PositionModel
            {
                X = positionService.GetMapPositionX(target),
                Y = positionService.GetMapPositionY(target)
            };

            // The tile snaps to the cell nearest to where it was released.
            target.transform.position = positionService.GetBlockPosition(positionModel, target);

            target.GetComponent<LevelElementComponent>().State = LevelElementState.Idle;
        }

        private static void SetBounds()
        {
            placeholders = LevelElementMatrixService.ConverToMap(placeholderObjects).ToArray();

            // Each extreme placeholder is located by sorting its grid indices; the world positions
            // of those objects then give the bounds.
            var minXModel = placeholders.OrderBy(o => o.X).First();
            var maxXModel = placeholders.OrderBy(o => o.X).Last();
            var maxYModel = placeholders.OrderBy(o => o.Y).Last();
            var minYModel = placeholders.OrderBy(o => o.Y).First();

            var minObject = GameObject.Find(minXModel.Id);
            var maxObject = GameObject.Find(maxXModel.Id);
            var ceilingObject = GameObject.Find(maxYModel.Id);
            var floorObject = GameObject.Find(minYModel.Id);

            minX = minObject.transform.position.x;
            maxX = maxObject.transform.position.x;
            // minY is taken from the highest grid Y and maxY from the lowest, so the world Y axis
            // runs opposite to the grid rows.
            minY = ceilingObject.transform.position.y;
            maxY = floorObject.transform.position.y;
        }

        private static bool AllowMoveX(float x, float y)
        {
            // The tile may overshoot the outer placeholders by up to 0.3 units.
            if (x < (minX - TouchTolerance))
            {
                return false;
            }

            if (x > (maxX + TouchTolerance))
            {
                return false;
            }

            // The first other tile within 0.7 units decides the result: it either allows a merge
            // or blocks the move.
            foreach (var element in elementObjects)
            {
                if (element == target)
                {
                    continue;
                }

                var differenceVertical = Math.Abs(element.transform.position.y - y);
                if (differenceVertical > DistanceTolerance)
                {
                    continue;
                }

                var differenceHorizontal = Math.Abs(element.transform.position.x - x);
                if (differenceHorizontal >= DistanceTolerance)
                {
                    continue;
                }

                var elementBlock = LevelElementMatrixService.ConvertToBlock(element);

                // A tile may only overlap a horizontally adjacent tile of the same number, and
                // only while it is within 1.2 units of its starting X.
                if (Math.Abs(elementBlock.X - targetModel.X) == 1 &&
                    Math.Abs(elementBlock.Y - targetModel.Y) == 0 &&
                    elementBlock.Number == targetModel.Number &&
                    Math.Abs(targetSourceX - x) < DistanceToleranceForMoveOverX)
                {
                    return true;
                }

                return false;
            }

            return true;
        }

        private static bool AllowMoveY(float x, float y)
        {
            if (y < (minY - TouchTolerance))
            {
                return false;
            }

            if (y > (maxY + TouchTolerance))
            {
                return false;
            }

            foreach (var element in elementObjects)
            {
                if (element == target)
                {
                    continue;
                }

                var differenceHorizontal = Math.Abs(element.transform.position.x - x);
                if (differenceHorizontal > DistanceTolerance)
                {
                    continue;
                }

                var differenceVertical = Math.Abs(element.transform.position.y - y);
                if (differenceVertical >= DistanceTolerance)
                {
                    continue;
                }

                var elementBlock = LevelElementMatrixService.ConvertToBlock(element);

                // The neighbour must also be horizontally adjacent here, and the tile must stay
                // within 0.4 units of its starting Y.
                if (Math.Abs(elementBlock.X - targetModel.X) == 1 &&
                    Math.Abs(elementBlock.Y - targetModel.Y) == 0 &&
                    elementBlock.Number == targetModel.Number &&
                    Math.Abs(targetSourceY - y) < DistanceToleranceForMoveOverY)
                {
                    return true;
                }

                return false;
            }

            return true;
        }
    }
}
