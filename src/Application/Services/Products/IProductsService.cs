/*
 * Contract for product operations. Create, the stock changes and fetch-by-id return a ProductDto,
 * listing returns a sequence of them, and update and delete return nothing.
 */
using Application.Dtos;

namespace Application.Services;

public interface IProductsService
{
    Task<ProductDto> CreateProductAsync(CreateProductDto dto);
    Task<ProductDto> IncreaseProductByIdAsync(long id, IncreaseProductDto dto);
    Task<ProductDto> DecreaseProductByIdAsync(long id, DecreaseProductDto dto);
    Task<IEnumerable<ProductDto>> GetProductsListAsync(FilterProductsDto dto);
    Task<ProductDto> GetProductByIdAsync(long id);
    Task UpdateProductByIdAsync(long id, UpdateProductDto dto);
    Task DeleteProductByIdAsync(long id);
}
