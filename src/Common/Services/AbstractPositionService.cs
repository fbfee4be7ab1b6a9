/*
 * Converts between integer grid cells and world positions for a MaxWidth by MaxHeight grid, with
 * column X growing rightward and row Y growing downward. Cell size comes from the object's
 * renderer bounds times Scale. A shift computed from Alignment either centers the grid on the
 * origin or puts its first row at the top of the camera's view. GetMapPositionX and
 * GetMapPositionY undo the centered mapping to recover a cell from a position.
 */
using System;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Models;
using UnityEngine;

namespace Assets.Scripts.Common.Services
{
    public abstract class AbstractPositionService
    {
        protected readonly int HalfMaxHeight;
        /// <summary>
        /// Splits columns into left and right halves in GetBlockPositionOutside.
        /// </summary>
        protected readonly int HalfMaxWidth;
        protected readonly int MaxHeight;
        protected readonly int MaxWidth;
        protected readonly float Scale;
        protected readonly float ScreenHeight;
        protected readonly float ScreenWidth;
        protected ObjectAlignment Alignment;

        /// <summary>
        /// Reads Camera.main, so a camera tagged MainCamera must exist when a subclass is
        /// constructed. The visible height is twice the orthographic size; a size of 5 gives 10
        /// units.
        /// </summary>
        protected AbstractPositionService()
        {
            this.ScreenHeight = 2f * Camera.main.orthographicSize;
            this.ScreenWidth = this.ScreenHeight * Camera.main.aspect;
        }

        protected AbstractPositionService(int maxWidth, int maxHeight, int halfMaxWidth, int halfMaxHeight, ObjectAlignment alignment) : this()
        {
            this.HalfMaxHeight = halfMaxHeight;
            this.HalfMaxWidth = halfMaxWidth;
            this.MaxHeight = maxHeight;
            this.MaxWidth = maxWidth;
            this.Alignment = alignment;

            this.Scale = 1f;
        }

        protected AbstractPositionService(int maxWidth, int maxHeight, int halfMaxWidth, int halfMaxHeight, float scale, ObjectAlignment alignment) : this(maxWidth, maxHeight, halfMaxWidth, halfMaxHeight, alignment)
        {
            this.Scale = scale;
        }

        public Vector3 GetBlockPosition(PositionModel block, GameObject gameObject)
        {
            var size = this.GetSize(gameObject);
            var shift = this.GetShift(size);
            var position = this.GetPosition(block.X, block.Y, size, shift);

            return position;
        }

        public Vector3 GetBlockPositionOutside(PositionModel block, GameObject gameObject)
        {
            var size = this.GetSize(gameObject);
            var shift = this.GetShift(size);
            var position = this.GetPosition(block.X, block.Y, size, shift);

            if (this.Alignment == ObjectAlignment.Center)
            {
                if (block.X < this.HalfMaxWidth)
                {
                    // Center alignment pushes the block 6.5 units sideways: left for columns below
                    // HalfMaxWidth and right otherwise. With HalfMaxWidth 2, column 1 goes left
                    // and column 2 goes right.
                    position.x -= 6.5f;
                }
                else
                {
                    position.x += 6.5f;
                }
            }
            else
            {
                position.y += 1;
            }

            return position;
        }

        public int GetMapPositionX(GameObject gameObject)
        {
            var size = this.GetSize(gameObject);

            // Inverts GetPositionX. With MaxWidth 5 and cell width 1 the shift is 2, so x = -2
            // maps to column 0 and x = 2 maps to column 4. Math.Round snaps in-between positions
            // to the nearest cell, with halves going to the even number.
            var temp = this.MaxWidth / 2f * size.x - 0.5f * size.x;
            var raw = (temp + gameObject.transform.position.x) / size.x;
            var mapped = (int)Math.Round(raw);

            return mapped;
        }

        public int GetMapPositionY(GameObject gameObject)
        {
            var size = this.GetSize(gameObject);

            var temp = this.MaxHeight / 2f * size.y - 0.5f * size.y;
            // Subtracts because rows grow downward. With MaxHeight 5 and cell height 1, y = 2 maps
            // to row 0.
            var raw = (temp - gameObject.transform.position.y) / size.y;
            var mapped = (int)Math.Round(raw);

            return mapped;
        }

        public PositionModel ConvertToBlock(GameObject blockObject)
        {
            var result = new PositionModel
            {
                X = this.GetMapPositionX(blockObject),
                Y = this.GetMapPositionY(blockObject)
            };

            return result;
        }

        public Vector3 GetBlockShift(PositionModel sourceBlock, PositionModel targetBlock, GameObject gameObject, bool moveOn)
        {
            var size = this.GetSize(gameObject);

            var positionX = targetBlock.X;
            var positionY = targetBlock.Y;

            // Without moveOn, the result is the cell one step back from the target toward the
            // source on each axis. For example, source (0,0) and target (3,2) give (2,1). An axis
            // where both coordinates match stays put.
            if (!moveOn)
            {
                if (sourceBlock.X < positionX)
                {
                    positionX--;
                }
                else if (sourceBlock.X > positionX)
                {
                    positionX++;
                }

                if (sourceBlock.Y < positionY)
                {
                    positionY--;
                }
                else if (sourceBlock.Y > positionY)
                {
                    positionY++;
                }
            }

            // Uses the centered shift whatever the Alignment.
            var x = this.GetPositionX(positionX, size.x);
            var y = this.GetPositionY(positionY, size.y);

            return new Vector3(x, y);
        }

        protected Vector3 GetShift(Vector3 size)
        {
            var x = 0f;
            var y = 0f;

            if (this.Alignment == ObjectAlignment.Center)
            {
                x = this.MaxWidth / 2f * size.x - 0.5f * size.x;
                y = this.MaxHeight / 2f * size.y - 0.5f * size.y;
            }
            else if (this.Alignment == ObjectAlignment.Top)
            {
                x = this.MaxWidth / 2f * size.x - 0.5f * size.x;
                // Top alignment puts row 0 half a cell below the top edge. With a view height of
                // 10 and cell height 1, shift.y is 4.5, so row 0 sits at y = 4.5. Alignments other
                // than Center and Top get no shift.
                y = this.ScreenHeight / 2f - 0.5f * size.y;
            }

            return new Vector3(x, y);
        }

        protected Vector3 GetPosition(int x, int y, Vector3 size, Vector3 shift)
        {
            var positionX = x * size.x - shift.x;
            var positionY = y * size.y - shift.y;
            positionY *= -1;

            return new Vector3(positionX, positionY);
        }

        protected Vector3 GetSize(GameObject gameObject)
        {
            var originalSize = gameObject.GetComponent<Renderer>().bounds.size;

            // Rounds each dimension to two decimals, so a bounds width of 0.6399 becomes 0.64.
            var x = (float)Math.Round(originalSize.x * this.Scale, 2);
            var y = (float)Math.Round(originalSize.y * this.Scale, 2);
            var size = new Vector3(x, y);

            return size;
        }

        protected float GetPositionX(int x, float size)
        {
            var shiftX = this.MaxWidth / 2f * size - 0.5f * size;
            var positionX = x * size - shiftX;

            return positionX;
        }

        protected float GetPositionY(int y, float size)
        {
            var shiftY = this.MaxHeight / 2f * size - 0.5f * size;
            var positionY = y * size - shiftY;
            positionY *= -1;

            return positionY;
        }
    }
}
