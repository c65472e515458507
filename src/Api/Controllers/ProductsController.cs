using Application.Dtos;
using Application.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Api.Controllers;

[ApiController]
[Route("api/products")]
public class ProductsController(IProductsService productsService) : ControllerBase
{
    [Authorize]
    [HttpPost]
    public async Task<ProductDto> Create(CreateProductDto dto) =>
        await productsService.CreateProductAsync(dto);

    [HttpGet]
    public async Task<IEnumerable<ProductDto>> GetList([FromQuery] FilterProductsDto dto) =>
        await productsService.GetProductsListAsync(dto);

    [HttpGet("{id}")]
    public async Task<ProductDto> Get(long id) =>
        await productsService.GetProductByIdAsync(id);

    [Authorize]
    [HttpPut("{id}")]
    public async Task Update(long id, UpdateProductDto dto) =>
        await productsService.UpdateProductByIdAsync(id, dto);

    [Authorize]
    [HttpDelete("{id}")]
    public async Task Delete(long id) =>
        await productsService.DeleteProductByIdAsync(id);

    [Authorize]
    [HttpPost("{id}/increase")]
    public async Task<ProductDto> Increase(long id, IncreaseProductDto dto) =>
        await productsService.IncreaseProductByIdAsync(id, dto);

    [Authorize]
    [HttpPost("{id}/decrease")]
    public async Task<ProductDto> Decrease(long id, DecreaseProductDto dto) =>
        await productsService.DecreaseProductByIdAsync(id, dto);
}
